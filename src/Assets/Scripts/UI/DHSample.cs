/*
 * Exchange button for one DF.DH_Shop entry chosen by code; clicking sends a request through a
 * message box, at most once per 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class DHSample:MonoBehaviour
{
    public int code;
    public Button btn;
    public Text zhifuText;
    public Text dimonds;
    private void Start()
    {
        // code is 1-based, and any value below 1 becomes 1, so code 0 shows DH_Shop[0].
        if (code-1<0)
        {
            code = 1;
        }
       dimonds.text=DF.DH_Shop[code - 1] + TextDataManger.Instance.LocalLanguageDesc(21);
        zhifuText.text = TextDataManger.Instance.LocalLanguageDesc(605);
        btn.onClick.AddListener(() =>
        {
            
            // The SendNetDH timer gates clicks: a click starts a 5 s timer, and clicks while it is
            // still running do nothing.
            if (TimerManager.Instance.GetTimerLeft("SendNetDH")<=0f)
            {
                TimerManager.Instance.AddTimer("SendNetDH", 5f);
                GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(329), 50, 1.0f, "发送兑换申请", code);
            }
           
            
        });
    }
}
