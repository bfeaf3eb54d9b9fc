/*
 * Shows one online-time reward tier with a button that counts down to the tier's target time and
 * then becomes claimable. UpdateActivityInfo sets the tier from ActivityOnlineTime and decides the
 * button state from DF.onlineStage and DF.onLineTime. Update then rechecks every 500 ms through
 * 使按钮变化. A stage value of 1 means the tier is not yet claimed; any other value shows it as claimed
 * with the button locked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Plain data for one tier: type doubles as the index into DF.onlineStage, and targetTime is
/// compared with DF.onLineTime.
/// </summary>
public class ActivityOnlineTime
{
    public int type;
    public int targetTime;
    public string name;
}

public class ActivityOnlineTimeInfo : MonoBehaviour
{
    public ActivityOnlineTime _info;

    public Text text;       // 名称
    public Text btnText;    // 按钮文字内容
    public Button btn;      // 领取按钮
    public int idNum;
    private int _targetTime;
    public int 累计时间 = 900;
    private int nextSendTickCount = Environment.TickCount;
    public List<int> 每个累计时间 = new List<int> { 0, 10, 20, 40, 60 };
    const int timeSpanMs = 500;
    void Start()
    {
        btn.onClick.AddListener(delegate ()
        {
            SendOnlineRewardMessage(idNum);
            // Records which tier was clicked on the shared ActivityPanel instance.
            ActivityPanel.Instance.typeNum = _info.type;
        });
    }

    void Update()
    {
        // Throttles the recheck to once every timeSpanMs milliseconds.
        if (Environment.TickCount <= nextSendTickCount)
            return;
        使按钮变化();
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    private void SendOnlineRewardMessage(int num)
    {
    }

    public void UpdateActivityInfo(ActivityOnlineTime info)
    {
        _info = info;
        idNum = info.type;
        text.text = info.name;
        _targetTime = info.targetTime;
        if (DF.onlineStage[idNum] == 1)
        {
            if (_targetTime - DF.onLineTime <= 0)
            {
                BtnState(true);
                btnText.text = TextDataManger.Instance.LocalLanguageDesc(237);          // 领取奖品
            }
            else
            {
                BtnState(false);
                float timeval = _targetTime - DF.onLineTime;
                // The remaining seconds are formatted as hours, minutes and seconds; for example,
                // target 900 with 300 online gives "0 : 10 : 0".
                btnText.text = $"{(int)timeval / 3600} : {((int)timeval % 3600) / 60} : {((int)timeval % 3600) % 60}";
            }

        }
        else
        {
            BtnState(false);
            btnText.text = TextDataManger.Instance.LocalLanguageDesc(238);      // 已领取
        }
    }
    /// <summary>
    ///  使按钮变化
    /// </summary>
    public void 使按钮变化()
    {
        // Only unclaimed tiers change. The countdown branch leaves the button locked as
        // UpdateActivityInfo set it, and it unlocks once the target time is reached.
        if (DF.onlineStage[idNum] == 1)
        {
            if (_targetTime - DF.onLineTime <= 0)
            {
                BtnState(true);
                btnText.text = TextDataManger.Instance.LocalLanguageDesc(237);          // 领取奖品
            }
            else
            {
                float timeval = _targetTime - DF.onLineTime;
                btnText.text = $"{(int)timeval / 3600} : {((int)timeval % 3600) / 60} : {((int)timeval % 3600) % 60}";
            }

        }
    }
    /// <summary>
    /// 激活按钮状态
    /// </summary>
    /// <param name="_bo"></param>
    public void BtnState(bool _bo) 
    {
        // Colours are swapped so that an enabled button is white with black text and a locked one
        // is black with white text.
        if (_bo)
        {
            btn.interactable = true;
            btn.image.color = Color.white;
            btnText.color = Color.black;
        }
        else
        {
            btn.interactable = false;
            btn.image.color = Color.black;
            btnText.color = Color.white;
        }
    }
}
