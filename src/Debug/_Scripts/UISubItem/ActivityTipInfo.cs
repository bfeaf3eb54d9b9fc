/*
 * Drives one tab of the activity panel. Turning its toggle on switches ActivityPanel.Instance.page
 * to the tab's type, refreshes the panel and clears that activity's red-dot mark, raising the
 * shared counter once no marks remain. About every 500 ms, Update calls CheckRedPot, which shows
 * the tab's dot only while its mark exists, the tab has not yet been picked and the shared counter
 * equals 2. Turning the toggle off, or on while its page is already current, turns the label
 * yellow.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ActivityTipInfo : MonoBehaviour
{
    public Text toggleText;
    public Toggle toggle;

    public Image redPot;

    /// <summary>
    /// Starts at the current tick, so Update skips its first check until the tick count moves past
    /// this value.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount; // 下次发送的毫秒数
    private const int timeSpanMs = 500; // 间隔时间
    /// <summary>
    /// Start sets it to 1, and it grows each time the tab is picked, so CheckRedPot's togNum == 1
    /// test hides this tab's dot after its first pick.
    /// </summary>
    public int togNum;
    //任务类型
    public ActivityTipName type;
    void Start()
    {
        togNum = 1;
        toggle.onValueChanged.AddListener(delegate (bool value) {
            if (value && ActivityPanel.Instance.page != type)
            {
                togNum++;
                toggleText.color = Color.white;
                Debug.Log("type : "+ type);

                // Must be set before UpdateActivityInfo, which chooses what to show from page.
                ActivityPanel.Instance.page = type;
                switch (type)
                {
                    case ActivityTipName.技能书仓库:

                        ActivityPanel.Instance.UpdateActivityInfo();
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.SignDays))
                            ScrUILeftPanle.Instance.ActivityRedPotType.Remove(ActivityRedPot.SignDays);
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
                            RedPotManger.activityBtnNum += 1;
                        break;
                    case ActivityTipName.新人嘉年华:
                        Debug.Log("SendGoodListMessage");
                        ActivityPanel.Instance.UpdateActivityInfo();
                        
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.products))
                            ScrUILeftPanle.Instance.ActivityRedPotType.Remove(ActivityRedPot.products);
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
                            RedPotManger.activityBtnNum += 1;
                        break;

                    // The online tab changes page but neither refreshes the panel nor clears a
                    // red-dot mark.
                    case ActivityTipName.在线奖励:
                        Debug.Log("SendOnlineStateMessage");
                        break;
                    case ActivityTipName.萌新大放送:
                        ActivityPanel.Instance.UpdateActivityInfo();

                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.NewPlayerGift))
                            ScrUILeftPanle.Instance.ActivityRedPotType.Remove(ActivityRedPot.NewPlayerGift);
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
                            RedPotManger.activityBtnNum += 1;
                        break;
                    case ActivityTipName.成长礼包:

                        Debug.Log("成长礼包 -> 将军令");
                        ActivityPanel.Instance.UpdateActivityInfo();
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.JJL))
                            ScrUILeftPanle.Instance.ActivityRedPotType.Remove(ActivityRedPot.JJL);
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
                            RedPotManger.activityBtnNum += 1;
                        break;

                    case ActivityTipName.累充奖励:

                        Debug.Log("累充奖励 ");
                        ActivityPanel.Instance.UpdateActivityInfo();
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.LC))
                            ScrUILeftPanle.Instance.ActivityRedPotType.Remove(ActivityRedPot.LC);
                        if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
                            RedPotManger.activityBtnNum += 1;
                        break;
                    default:
                        break;
                }

                // This check runs again after the switch, so a tab that empties the mark list
                // raises the counter by two in one change.
                if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
                    RedPotManger.activityBtnNum += 1;
            }
            else
            {
                toggleText.color = Color.yellow;
            }
        });
        
    }

    void Update()
    {
        // Throttles CheckRedPot to at most once per 500 ms; each run sets the next due time from
        // the current tick.
        if (System.Environment.TickCount <= nextSendTickCount) return;
        CheckRedPot();

        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
    void CheckRedPot()

    {
        // The skill-book type has no case here, so this script never shows or hides that tab's
        // dot.
        switch (type)
        {
            case ActivityTipName.新人嘉年华:
                redPot.gameObject.SetActive(ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.products) && togNum == 1 && RedPotManger.activityBtnNum == 2);
                break;
            case ActivityTipName.在线奖励:
                redPot.gameObject.SetActive(ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.OnlineTime) && togNum == 1 && RedPotManger.activityBtnNum == 2);
                break;
            case ActivityTipName.萌新大放送:
                redPot.gameObject.SetActive(ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.NewPlayerGift) && togNum == 1 && RedPotManger.activityBtnNum == 2);
                break;
            case ActivityTipName.成长礼包:
                redPot.gameObject.SetActive(ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.JJL) && togNum == 1 && RedPotManger.activityBtnNum == 2);
                break;
            case ActivityTipName.累充奖励:
                redPot.gameObject.SetActive(ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.LC) && togNum == 1 && RedPotManger.activityBtnNum == 2);
                break;
            default:
                break;
        }
    
    }
    /// <summary>
    /// 等待打开
    /// </summary>
    void ShowWaitingPanel()
    {
        GameManager.Instance.ShowWaitingPanel();
    }

    /// <summary>
    /// Handlers and CheckRedPot read type each time they run, so a new type set here takes effect
    /// on the next toggle change or check.
    /// </summary>
    public void UpdateTipInfo(ActivityTip info)
    {
        toggleText.text= info.name;
        type = info.type;
    }

    public void SendGoodListMessage()
    {

    }

    void SendOnlineStateMessage()
    {
    }
}
