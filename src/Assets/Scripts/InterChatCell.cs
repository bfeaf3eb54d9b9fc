/*
 * Fills one chat row from ChatPanel.Instance.InterMessageList by index. For type 4 messages it
 * shows ChatPanel.GetSystemMessage text instead of the message, and a click passes the tower data
 * to ChatPanel.SetTowerInfo.
 */
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天面板里的一行 (LoopScrollRect 按下标刷新): 普通消息 昵称：消息, 塔消息点击查看塔的资质
/// </summary>
public class InterChatCell : MonoBehaviour
{
    public Text text;

    private MessageResponse _message;

    void Start()
    {
        // The listener reads _message at click time, so it follows the row index most recently
        // assigned.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_message.Type == 4)
            {
                ChatPanel.Instance.SetTowerInfo(_message.TowerCase);
            }
        });
    }

    void ScrollCellIndex(int idx)
    {
        _message = ChatPanel.Instance.InterMessageList[idx];
        text.text = _message.Nickname + "：" + (_message.Type == 4 ? ChatPanel.GetSystemMessage(_message.TowerCase.Type) : _message.Message);
    }
}
