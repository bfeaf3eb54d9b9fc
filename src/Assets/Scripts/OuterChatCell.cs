/*
 * Shows one row taken from SystemMessageList or OuterMessageList, chosen by isSystem.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面聊天与系统消息列表的一行 (LoopScrollRect 按下标刷新)
/// </summary>
public class OuterChatCell : MonoBehaviour
{
    public Text text;

    public bool isSystem;

    void ScrollCellIndex(int idx)
    {
        text.text = isSystem ? ChatPanel.Instance.SystemMessageList[idx] : ChatPanel.Instance.OuterMessageList[idx];
    }
}
