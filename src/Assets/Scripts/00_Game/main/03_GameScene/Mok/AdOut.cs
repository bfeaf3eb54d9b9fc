/*
 * Waits on a 15-second "OwnAD" timer, then loads the next scene once. Update polls the timer, and
 * _canChangeScene blocks repeat loads on later frames. A DF mode value of 1 selects
 * "GameMainPanel"; any other value selects "FB_xunhuanquanLocal". Both load callbacks call a
 * GameManager method with 1 and start a 420-second (7*60) timer named DF.adControlName.
 */
using UnityEngine;

public class AdOut : MonoBehaviour
{
    bool _canChangeScene = true;
    // Start is called before the first frame update
    void Start()
    {
        TimerManager.Instance.AddTimer("OwnAD", 15, () =>
        {
        });
    }

    // Update is called once per frame
    void Update()
    {
        if (TimerManager.Instance.GetTimerLeft("OwnAD") <= 0 && _canChangeScene)
        {
            GameManager.Instance.\u52a0\u8f7d\u573a\u666f\u4e2d\u9600 = true;
            // Cleared before LoadScene, so frames that run while the scene loads skip this block.
            _canChangeScene = false;
            if (DF.XHQ_1\u7f51\u7edc_2\u5355\u673a == 1)
            {
                GameManager.Instance.LoadScene("GameMainPanel", () =>
                {
                    Debug.Log("\u6210\u529f\u5207\u6362\u573a\u666f");
                    GameManager.Instance.\u767d\u4e91\u5f00\u5e55\u5f0f(1);
                    TimerManager.Instance.AddTimer(DF.adControlName, 7 * 60, args =>
                    {
                    });
                });
            }

            else
            {
                GameManager.Instance.LoadScene("FB_xunhuanquanLocal", () =>
                {
                    Debug.LogWarning("\u6210\u529f\u5207\u6362\u573a\u666f \u83b7\u5f97\u770b\u5e7f\u544a\u5956\u52b1");
                    GameManager.Instance.\u767d\u4e91\u5f00\u5e55\u5f0f(1);
                    TimerManager.Instance.AddTimer(DF.adControlName, 7 * 60, args =>
                    {
                    });
                });
            }
        }
    }
}
