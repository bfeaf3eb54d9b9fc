/*
 * Shows one published result slot: an item icon, a win highlight, or a countdown to the slot's
 * minute after 20:00. UpdateNetCJGSampleInfo stores the data and sets what is visible. Update then
 * checks once per second and asks the mini panel to reload results when nothing is stored, or when
 * the node time has passed with no item before 20:10.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CJGMiniSample : MonoBehaviour {
    public Image icon;
    public Image select;
    public Text time;
    NetCjgSample _info;
    int nodeMTime;
    int nodeHTime;
    int nowH;
    int nowM;
    int nowS;

    const int timeSpanMs = 1000;
    int nextSendTickCount = Environment.TickCount;
    
    void Start () {
        nowH = DateTime.Now.Hour;
        nowM = DateTime.Now.Minute;
        nowS = DateTime.Now.Second;
    }

    void Update()
    {
        // The rest runs at most about once per timeSpanMs (1000 ms), measured with
        // Environment.TickCount.
        if (Environment.TickCount <= nextSendTickCount) return;
        nextSendTickCount = Environment.TickCount + timeSpanMs;
        if (_info != null)
        {
            TimeSpan nowTime = DateTime.Now.TimeOfDay;
            // The node is minute timeNode past 20:00 today, e.g. timeNode 3 parses as 20:03.
            TimeSpan nodeTime = DateTime.Parse("20:0" + _info.timeNode).TimeOfDay;
            TimeSpan juTime = DateTime.Parse("20:10").TimeOfDay;
            if (nowTime >= nodeTime)
            {
                time.gameObject.SetActive(false);
                if (_info.iteamID <= 0 && nowTime <= juTime)
                {
                    CJGMiniPanel.instance.GetInitLibrary();
                }
            }
            else
            {
                time.gameObject.SetActive(true);
                // The countdown uses absolute parts of the difference, so at 20:01:30 with node
                // 20:03 it shows 0:1:30, with no zero padding.
                TimeSpan span = DateTime.Now.Subtract(DateTime.Parse("20:0" + _info.timeNode));
                time.text = string.Format("{0}:{1}:{2}", Mathf.Abs(span.Hours), Mathf.Abs(span.Minutes),
                    Mathf.Abs(span.Seconds));
            }
        }
        else
        {
            CJGMiniPanel.instance.GetInitLibrary();
        }
    }

    public void UpdateNetCJGSampleInfo(NetCjgSample info)
    {
        _info = info;
        if (info.iteamID > 0)
        {
            icon.gameObject.SetActive(true);
            icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.iteamID));
            time.gameObject.SetActive(false);
        }
        else
        {
            icon.gameObject.SetActive(false);
            time.gameObject.SetActive(true);
        }
        select.gameObject.SetActive(info.hasWin);
    }
}
