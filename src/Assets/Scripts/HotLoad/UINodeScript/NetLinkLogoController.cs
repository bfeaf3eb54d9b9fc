/*
 * Roughly every 500 ms, reads NetManager.Instance.IsConnected and shows the connected or
 * disconnected text, with a white or red image.
 */
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class NetLinkLogoController : MonoBehaviour
{
    public Text str;
    public Image image;

    int nextSendTickCount = System.Environment.TickCount;

    private const int timeSpanMs = 500; // 无需在频繁刷新啦  刷新一次就可以啦

    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        //网络连接状态
        if (NetManager.Instance.IsConnected)
        {
            str.text =Singleton<TextDataManger>.Instance.LocalLanguageDesc(498);
            image.color = Color.white;
        }
        else
        {
            str.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(499);
            image.color = Color.red;
        }
        // Scheduled after the refresh, so each check waits a full interval from the last one.
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
}
