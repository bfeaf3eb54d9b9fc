/*
 * Shows one server draw entry with an icon, a tip and a clock. UpdateNetCJGSampleInfo stores the
 * entry and sets the icon and tip. Update, limited to about once a second, shows a countdown until
 * 20:0 plus timeNode, then a fixed notice afterwards. After that time, while DF.CJGNetInfos has no
 * item for this timeNode and the clock is before 20:10, it asks CJGPanel to switch state and fetch
 * results.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetCjgSample 
{
    public  bool isGetNetInfo;
    public int  iteamID;
    public  int timeNode;
    public bool hasWin;
}


public class NetCJGSample : MonoBehaviour
{
    public Image icon;
    public Text tip;
    public Text time;
    NetCjgSample _info = null;
    int nodeMTime = 0;
    int nodeHTime = 0;
    int nowH;
    int nowM;
    int nowS;

    /// <summary>
    /// Tick count after which Update may run again; starting at creation time delays the first
    /// refresh by up to a second.
    /// </summary>
    int nextSendTickCount = System.Environment.TickCount;

    void Start()
    {
        nowH = System.DateTime.Now.Hour;
        nowM = System.DateTime.Now.Minute;
        nowS = System.DateTime.Now.Second;
    }

    private const int timeSpanMs = 1000; // 无需在频繁刷新啦  刷新一次就可以啦

    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;

        //显示时间，防止 没有更新 藏经阁 20:**结算 时间
        if (_info != null)
        {
            var temp = System.DateTime.Now.TimeOfDay;
            // Target time is built as text: timeNode 3 gives "20:03", so only single-digit values
            // keep that form.
            var temp2 = System.DateTime.Parse("20:0" + _info.timeNode).TimeOfDay;
            var temp3 = System.DateTime.Parse("20:10").TimeOfDay;
            if (temp > temp2)
            {
                time.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(488) + " 20:0" + _info.timeNode + ":00  "+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(489);
                //如果没有结果
                if (DF.CJGNetInfos[_info.timeNode].iteamID<=0)
                {
                    //每秒检查一次 至结算时间
                    if (temp < temp3)
                    {
                        CJGPanel.Instance.ChangeKJING();
                        CJGPanel.Instance.GetKJLibrary();
                    }
                }
            }
            else
            {
                // Before the target the difference is negative, so each part is made positive: at
                // 19:58:30 with target 20:03 the text is "0:4:30".
                var ctime = System.DateTime.Now.Subtract(System.DateTime.Parse("20:0" + _info.timeNode));
                time.text = string.Format("{0}:{1}:{2}", Mathf.Abs(ctime.Hours), Mathf.Abs(ctime.Minutes), Mathf.Abs(ctime.Seconds));
            }
        }
    }

    //更新藏经阁信息
    public void UpdateNetCJGSampleInfo(NetCjgSample info)
    {
        _info = info;
        //巨显示 章节
        if (_info.timeNode == 0)
        {
            this.tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(486);
        }
        else
        {
            this.tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(487);
        }
        if (info.iteamID > 0)
        {
            icon.gameObject.SetActive(true);
            icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.iteamID));
        }
        else
        {
            icon.gameObject.SetActive(false);
        }
        // The tip shows only while the entry has no server info.
        tip.gameObject.SetActive(!info.isGetNetInfo);
        time.gameObject.SetActive(true);
    }
}
