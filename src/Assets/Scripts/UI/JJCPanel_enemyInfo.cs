/*
 * Shows one arena opponent row and starts the fight when it is clicked. UpdateInfo stores the
 * opponent and fills the rank, name and four tower levels. The click handler checks the remaining
 * attempts, the "JJCBtnTimer" cooldown and the stored nickname, then hands off to
 * JJCPanel.Instance.OnBattle. Update rechecks the button state at most once every 500 ms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ChatApp.Shared;

public class JJCPanel_enemyInfo : MonoBehaviour
{
    public Button challenge;
    public Text rank;
    public Text username;
    public Text icon_bao;
    public Text icon_mo;
    public Text icon_she;
    public Text icon_pao;
    int ls__shanchu;
    int ls__shanchu_挑战;
    int ls__shanchu_回调;
    /// <summary>
    /// Each row's Awake overwrites this, so it points at the last row awakened.
    /// </summary>
    public static JJCPanel_enemyInfo Instance;
    private Player emnemyInfo;
    const int timeSpanMs = 500;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        challenge.onClick.AddListener(delegate ()
        {
            // With no attempts left, a HUD message is shown and nothing else happens. A null
            // nickname also does nothing, and neither case shows a cooldown message.
            if (DF.jjcNum <= 0)
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(400));
                return;
            }
            if (emnemyInfo.Nickname != null)
            {
                if (TimerManager.Instance.GetTimerLeft("JJCBtnTimer") <= 0)
                {
                    ls__shanchu_挑战++;
                    GameManager.Instance.白云闭幕式(1.5f);
                    JJCPanel.Instance.waiteTimes = 0;
                    JJCPanel.Instance.EDToggle = true;
                    JJCPanel.Instance.OnBattle(emnemyInfo);
                }
                else
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                }
            }
        });

      (challenge.transform.Find("Text")).GetComponent<Text>().text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(172);
    }
    private int nextSendTickCount = Environment.TickCount;
    /// <summary>
    /// Skips work until the tick count passes the stored deadline, then sets the next one 500 ms
    /// later.
    /// </summary>
    void Update()
    {
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        // While the cooldown runs the button stays disabled, and its fill is computed from the
        // time left measured against 30. Otherwise the button's state follows whether attempts
        // remain.
        if (TimerManager.Instance.GetTimerLeft("JJCBtnTimer") > 0)
        {
            challenge.interactable = false;
            challenge.image.fillAmount = (30 - TimerManager.Instance.GetTimerLeft("JJCBtnTimer")) / 30;
        }
        else if (DF.jjcNum <= 0)
        {
            challenge.interactable = false;
        }
        else
        {
            challenge.interactable = true;
        }
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }
    public void SendBattleMessage(string name)
    {
    }
    /// <summary>
    /// Needs TowersData to hold at least four entries, because the first four levels are read by
    /// index.
    /// </summary>
    public void UpdateInfo(ChatApp.Shared.Player info)
    {
        if (DF.jjcNum <= 0)
        {
            challenge.interactable = false;
        }
        else
        {
            challenge.interactable = true;
        }
        emnemyInfo = info;
        rank.text = info.RankPoint.ToString();
        username.text = info.Nickname;
        List<ChatApp.Shared.TowerAttr> towers = info.TowersData;
        int[] leverList = new int[] {  towers[0].Level,
                                       towers[1].Level,
                                       towers[2].Level,
                                       towers[3].Level };

        if (leverList.Length == 0)
        {
            leverList = new int[4];
        }
        icon_bao.text = leverList[0].ToString();
        icon_mo.text = leverList[1].ToString();
        icon_she.text = leverList[2].ToString();
        icon_pao.text = leverList[3].ToString();
    }
}
