/*
 * Drives enemy waves and their settlement with the server. Update runs at most every 100 ms,
 * pauses during scene loading, boss phases and the guide, and picks one of two flows by 当前刷波类型.
 * The normal flow starts a wave while fewer than three wave counts are pending and settles the
 * oldest one once enough enemies have died. Types 2 and 3 run a timed run that spawns a wave
 * whenever the field is empty and reports the wave count when time is up. Replies come back
 * through SendWaveMessage into OnWaveOver, which applies gold, diamond and item rewards and, for
 * types 2 and 3, returns the mode to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using Random = UnityEngine.Random;

public class ScrEnemyManageCC : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; the last instance to wake is the one reached through Instance.
    /// </summary>
    public static ScrEnemyManageCC Instance = null;

    /// <summary>
    /// Kills counted toward settlement, compared with 每波敌人数量[0]; any surplus is carried over when a
    /// wave settles.
    /// </summary>
    public int 驱动发波_敌人累计死亡数 = 0;

    /// <summary>
    /// 2 and 3 select the timed flow and the matching server call; any other value selects the
    /// normal flow.
    /// </summary>
    public int 当前刷波类型 = 0;

    /// <summary>
    /// The normal flow spawns only while fewer than this many wave counts are pending.
    /// </summary>
    private const int ls_同屏显示最大波数 = 3;
    private const float 副本刷波cd的时间 = 0.2f;

    /// <summary>
    /// Waves spawned in the current timed run; capped at 400 before it is reported.
    /// </summary>
    private int 副本结算_刷波的波数;

    /// <summary>
    /// The run timer key is created with 1.075 times this, 64.5, so the countdown text only appears
    /// once the remaining time is at or below 60.
    /// </summary>
    private const float 副本总时长 = 60;


    /// <summary>
    /// 所有敌人
    /// </summary>
    public List<ScrEnemy_1CC> AllEnemys = new List<ScrEnemy_1CC>();

    /// <summary>
    /// 数量
    /// </summary>
    public List<int> 每波敌人数量 = new List<int>();

    /// <summary>
    /// Latch set when the timed run's result is sent, so the settlement request goes out once.
    /// </summary>
    public bool 副本_已向服务器发送结算_阀;
    /// <summary>
    /// Starts at 1 and becomes 3.5 after the first normal spawn attempt.
    /// </summary>
    private float 刷波cd的时间 = 1f;
    private float 结算cd的时间 = 1f;
    /// <summary>
    /// Milliseconds from Environment.TickCount; Update does nothing until the tick count passes
    /// this.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;

    /// <summary>
    /// Speech lock: while true, no further enemy is picked to speak.
    /// </summary>
    public bool 小兵正在说话;

    void Awake()
    {
        Instance = this;
        AllEnemys = new List<ScrEnemy_1CC>();
    }

    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount) return;

        // While any of these flags is set, spawning, settlement, speech and the gold bar all
        // pause.
        if (GameManager.Instance.加载场景中阀||DF.GoBoos时期_准备阀||
            DF.GoBoos时期阀 || DF.playerData.Guide) return;
        
        小兵随机说话_业务逻辑();

        刷新金币UI涨进度条表现();

        if (当前刷波类型 == 2 || 当前刷波类型 == 3)
        {
            鲁大师_业务逻辑();
        }
        else
        {
            普通刷波_业务逻辑();
        }

        // Schedules the next pass 100 ms later, so the logic above runs about ten times a second
        // regardless of frame rate.
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }
    //每100毫秒执行一次
    const int timeSpanMs = 100;
    
    int IteamCount = 0;
    /// <summary>
    /// Spawning needs the 刷波cd的时间 timer at zero or below, the boss toggle off and fewer than three
    /// pending waves. It then calls the key with "删除key", raises the delay to 3.5 and asks for a
    /// wave only if the gateway heartbeat succeeds, passing the pending count as the wave index.
    /// </summary>
    private async void 普通刷波_业务逻辑()
    {
        if (ZendaNix.Utils.GetTimeDicByKey("刷波cd的时间", 刷波cd的时间, "剩余时间百分比") <= 0 && !DF.GoBosskTog && 每波敌人数量.Count < ls_同屏显示最大波数)
        {
            ZendaNix.Utils.GetTimeDicByKey("刷波cd的时间", 1, "删除key");

            刷波cd的时间 = 3.5f;
            if (await NetManager.Instance.GatewayService.HeartBeat())
            {
                ScrEnemyCreateCC.Instance.自动组装生成敌人(DF.playerData.DataBoNum, 0, 每波敌人数量.Count, 1);
            }
        }

        // Settlement reports the oldest wave as type 1, subtracts its count from the deaths and
        // drops the entry. Example: counts [10, 12] with 13 deaths settle the first wave and leave
        // 3 deaths toward the 12.
        if (每波敌人数量.Count > 0 && 驱动发波_敌人累计死亡数 >= 每波敌人数量[0] &&
            ZendaNix.Utils.GetTimeDicByKey("结算cd的时间", 结算cd的时间, "剩余时间百分比") <= 0)
        {
            ZendaNix.Utils.GetTimeDicByKey("结算cd的时间", 1, "删除key");

            结算cd的时间 = 3.5f;
            SendWaveMessage(1,0);
            驱动发波_敌人累计死亡数 = 驱动发波_敌人累计死亡数 - 每波敌人数量[0];
            每波敌人数量.RemoveAt(0);
            CheckNickName();
        }
    }

    /// <summary>
    /// Opens the nickname panel after a settlement when the player name is null or empty, unless
    /// the panel is already open.
    /// </summary>
    private void CheckNickName()
    {
        if (DF.playerData.Name == string.Empty || DF.playerData.Name == null)
        {

            if (!UIManager.Instance.IsOpen(EnumUIType.NickNamePanel))
            {
                UIManager.Instance.OpenUI(EnumUIType.NickNamePanel);
            }
        }
    }

    /// <summary>
    /// 场景副本刷波的唯一业务逻辑
    /// </summary>
    private void 鲁大师_业务逻辑()
    {
        // a is the run timer's remaining value; the checks below treat values under zero as time
        // past expiry.
        double a = (ZendaNix.Utils.GetTimeDicByKey("副本总时长", 副本总时长 * 1.075f, "----"));


        // At expiry, once only: kill every enemy on the field, cap the wave count at 400 and send
        // it with the current mode.
        if (a <= 0 && !副本_已向服务器发送结算_阀)
        {
            副本_已向服务器发送结算_阀 = true;

            使场上所有敌人自杀();

            if (副本结算_刷波的波数 >= 400)
            {
                副本结算_刷波的波数 = 400;
            }
            
            SendWaveMessage(当前刷波类型,副本结算_刷波的波数);
            return;
        }

        // If no reply has ended the run by -5, the waiting panel is shown, and by -10 it is closed
        // and the game scene reloaded. Both repeat on every pass while they hold, because the mode
        // stays 2 or 3 until OnWaveOver resets it.
        if (a <= -5 && 副本_已向服务器发送结算_阀)
        {
            Debug.Log("哦!没有发请求给我也!!!!! 我干等着了!!并给服务器发消息,!");
            GameManager.Instance.ShowWaitingPanel();
        }

        if (a <= -10 && 副本_已向服务器发送结算_阀)
        {
            Debug.Log("哦!我需要重新回到某场景了,强制切走");
            GameManager.Instance.CloseWaitingPanel();
            GameManager.Instance.BackGameScence();
        }


        if (a <= 副本总时长)
        {
            // Shows whole units of a: (int)(42.37 * 100) / 100 gives 42.
            UIManageCC.Instance.倒计时.text = ((int) (a * 100) / timeSpanMs).ToString();

            // Reward split from wave count n and DataBoNum D: XF = nD/(200000+n), dyj =
            // nD/(60000+n), fh = 1 − XF − dyj. Each is printed as a percentage cut to two
            // decimals. With n=100 and D=10 this gives fh 97.83%, dyj 1.66% and XF 0.49%.
            var XF = 副本结算_刷波的波数 * DF.playerData.DataBoNum / (200000f + 副本结算_刷波的波数);
            var dyj = 副本结算_刷波的波数 * DF.playerData.DataBoNum / (60000f + 副本结算_刷波的波数);
            var fh = (1 - XF - dyj) * 1;
            UIManageCC.Instance.副_预期奖励展示.text =
                Singleton<TextDataManger>.Instance.LocalLanguageDesc(822) + "[" + 副本结算_刷波的波数 + "]  " +
                Singleton<TextDataManger>.Instance.LocalLanguageDesc(823) + "[" + ((int) ((fh) * 10000) / 100f) + "%]  " +
                Singleton<TextDataManger>.Instance.LocalLanguageDesc(824) + "[" + ((int) ((dyj) * 10000) / 100f) + "%]  " +
                Singleton<TextDataManger>.Instance.LocalLanguageDesc(825) + "[" + ((int) ((XF) * 10000) / 100f) + "%]";
            
        }

        // Past expiry no more waves start.
        if (a < 0) return;


        ZendaNix.Utils.GetTimeDicByKey("副本刷波cd的时间", 副本刷波cd的时间, "剩余时间百分比");


        // A new wave starts only when the field is empty and the short wave delay has run out. The
        // incremented count is passed as the wave number and is the figure reported at expiry.
        if (AllEnemys.Count > 0) return;
        if (ZendaNix.Utils.GetTimeDicByKey("副本刷波cd的时间", 副本刷波cd的时间, "剩余时间百分比") <= 0)
        {
            ZendaNix.Utils.GetTimeDicByKey("副本刷波cd的时间", 1, "删除key");
            副本结算_刷波的波数 = 副本结算_刷波的波数 + 1;
            ScrEnemyCreateCC.Instance.自动组装生成敌人(DF.playerData.DataBoNum, 当前刷波类型, 1, 副本结算_刷波的波数);
        }
    }

    /// <summary>
    /// 小兵会偶尔冒泡话语
    /// </summary>
    private void 小兵随机说话_业务逻辑()
    {
        //没人说话，依类概率   用来驱动某个小怪 冒泡话语展示

        if (!小兵正在说话 &&
            ZendaNix.Utils.GetTimeDicByKey("随机说话_是否需要说话CD", 1, "倒计时") <= 0 &&
            ZendaNix.Utils.GetYFbyBl(0.02f) && AllEnemys.Count > 0)
        {
            小兵正在说话 = true; //将说话锁置为开

            // Only AllEnemys[0] is asked to speak; the lock set just above keeps other enemies
            // from being picked while it stays true.
            AllEnemys[0].随机说话(null);
        }
    }

    /// <summary>
    /// The gold bar's fill is deaths divided by the oldest pending wave's count, and the same ratio
    /// sets its alpha, so 3 deaths of 10 gives 0.3 for both. Above the count the fill is pinned at
    /// 1 and the colour is left as it was. With no pending wave nothing changes.
    /// </summary>
    private void 刷新金币UI涨进度条表现()
    {
        if (每波敌人数量.Count >= 1)
        {
            if (驱动发波_敌人累计死亡数 > 每波敌人数量[0])
                ScrUIRightPanle.Instance.金币池子FillA.fillAmount = 1;
            else
            {
                ScrUIRightPanle.Instance.金币池子FillA.fillAmount = (驱动发波_敌人累计死亡数 + 0.0f) / 每波敌人数量[0];
                ScrUIRightPanle.Instance.金币池子FillA.color =
                    new Color(
                        151f/255, 
                        152f/255, 
                        89f/255, (驱动发波_敌人累计死亡数 + 0.0f) / 每波敌人数量[0]);
            }
        }
    }

    public void 使场上所有敌人自杀()
    {
        // Walks from the end so that, if a call removes its enemy from AllEnemys, the remaining
        // indices stay valid.
        for (int i = AllEnemys.Count - 1; i >= 0; i--)
        {
            AllEnemys[i].使这个敌人自杀();
        }
    }

    public void 执行某人的火葬流程(ScrEnemy_1CC cScrEnemy, int cTrID)
    {
        // Enemies no longer registered are ignored.
        if (!AllEnemys.Contains(cScrEnemy)) return;
        cScrEnemy.火化流程(cTrID);
       
    }

    public void 丛列表移除某个敌人(ScrEnemy_1CC cScrEnemy)
    {
        if (AllEnemys.Contains(cScrEnemy))
            AllEnemys.Remove(cScrEnemy);

        // The left panel's count is refreshed even when the enemy was not in the list.
        ScrUILeftPanle.Instance.刷新剩余敌人数量();
    }

    /// <summary>
    /// 下列选中的，与目标距离在riusu范围内
    /// </summary>
    /// <param name="cTrTransfrom"></param>
    /// <param name="cRg"></param>
    /// <returns></returns>
    public List<ScrEnemy_1CC> GetAbleAttRGEys(Transform cTrTransfrom, float cRg)
    {
        // Inclusive range test; returns a new list in AllEnemys order, empty when none qualify.
        return AllEnemys.Where(t =>cRg>= Vector3.Distance(t.transform.position, cTrTransfrom.position)).ToList<ScrEnemy_1CC>();
    }
    
    
    /// <summary>
    /// Applies a wave result whose items arrive as a list of ids. The run's left-panel widgets and
    /// any open waiting panel are hidden first.
    /// </summary>
    public void OnWaveOver(int type, long getCoin, long totalCoin, long getDiamond, long totalDiamond, List<int> iteams)
    {
        ScrUILeftPanle.Instance.ludashi_Title_Image.gameObject.SetActive(false);
        ScrUILeftPanle.Instance.quiteBtn.gameObject.SetActive(false);
        ScrUILeftPanle.Instance.jinengshudahai_Title_Image.gameObject.SetActive(false);
        ScrUILeftPanle.Instance.fubrnInfoBG.gameObject.SetActive(false);
        if (GameManager.Instance.waitingPanel.gameObject.activeSelf) { GameManager.Instance.CloseWaitingPanel(); }

        long thisGetCoin = getCoin;
        long thisGetDiamond = getDiamond;
        switch (type)
        {
            // Ending a timed run sets the mode back to the normal flow, drops the 副本总时长 key and
            // adds a named timer with an empty callback.
            case 2:
                当前刷波类型 = 0;
                ZendaNix.Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("LuMasterCD", 902,
                    () => { });
                break;
            case 3:
                // Gold passed to AwardIteam is zeroed for this mode.
                thisGetCoin = 0;
                
                当前刷波类型 = 0;
                ZendaNix.Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("SkillBookSeaCD", 3602,
                    () => { });
                break;
            case 1:
                break;
            default:
                break;
        }

        // Server totals replace local values only when non-zero and not lower, so 0 leaves the
        // value untouched and local amounts never drop here.
        if (totalCoin != 0 && totalCoin >= DF.playerData.DataGold)
        {
            DF.playerData.DataGold = totalCoin;
            ScrUIRightPanle.Instance.刷新UI金币();
        }
        
        if (totalDiamond != 0 && totalDiamond >= DF.playerData.Diamond)
        {
            DF.playerData.Diamond = totalDiamond;
        }


        if (iteams != null && iteams.Count > 0)
        {
            GameManager.Instance.BackPackAddIteamList(iteams);
        }
        else
        {
            // Swapped for an empty list so the code below can read Count without a null check.
            iteams = new List<int>();
        }

        // Types other than 1 go to AwardIteam; type 1 only posts chat lines.
        if (type != 1)
        {
            GameManager.Instance.AwardIteam(type, thisGetCoin, thisGetDiamond, iteams);
        }
        else
        {
            if (iteams.Count > 0)
            {
                var words = iteams.Select(GameData.GetIteamName)
                    .Where(itemName => !string.IsNullOrEmpty(itemName));
                foreach (var itemName in words)
                {
                    var colorTitle = string.Empty;
                    // Tier keywords are checked in turn and a later match overwrites an earlier
                    // one; a name with none of them posts only the system prefix.
                    if (itemName.Contains("普通"))
                    {
                        colorTitle = "恭喜获得" + "<color=#76EE00>" + itemName + "</color>";
                    }

                    if (itemName.Contains("高级"))
                    {
                        colorTitle = "恭喜获得" + "<color=#1C86EE>" +itemName + "</color>";
                    }
                    if (itemName.Contains("极品"))
                    {
                        colorTitle = "恭喜获得" + "<color=#CD2626>" + itemName + "</color>";
                    }

                    ChatPanel.Instance.SystemMessageHandle("<color=#FFB90F>" + "系统：" + "</color>" + colorTitle);
                }
            }
        }
    }
    
        
    /// <summary>
    /// Same flow as the list overload, but items arrive as a dictionary keyed by item id, and for
    /// type 1 each item name is shown as a HUD message instead of a chat line.
    /// </summary>
    public void OnWaveOver(int type, long getCoin, long totalCoin, long getDiamond, long totalDiamond, Dictionary<int,int> itemDic)
    {
        ScrUILeftPanle.Instance.ludashi_Title_Image.gameObject.SetActive(false);
        ScrUILeftPanle.Instance.quiteBtn.gameObject.SetActive(false);
        ScrUILeftPanle.Instance.jinengshudahai_Title_Image.gameObject.SetActive(false);
        ScrUILeftPanle.Instance.fubrnInfoBG.gameObject.SetActive(false);
        if (GameManager.Instance.waitingPanel.gameObject.activeSelf) { GameManager.Instance.CloseWaitingPanel(); }

        long thisGetCoin = getCoin;
        long thisGetDiamond = getDiamond;
        switch (type)
        {
            case 2:
                当前刷波类型 = 0;
                ZendaNix.Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("LuMasterCD", 902,
                    () => { });
                break;
            case 3:
                thisGetCoin = 0;
                
                当前刷波类型 = 0;
                ZendaNix.Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("SkillBookSeaCD", 3602,
                    () => { });
                break;
            case 1:
                break;
            default:
                break;
        }

        if (totalCoin != 0 && totalCoin >= DF.playerData.DataGold)
        {
            DF.playerData.DataGold = totalCoin;
            ScrUIRightPanle.Instance.刷新UI金币();
        }
        
        if (totalDiamond != 0 && totalDiamond >= DF.playerData.Diamond)
        {
            DF.playerData.Diamond = totalDiamond;
        }


        if (itemDic != null && itemDic.Count > 0)
        {
            GameManager.Instance.BackPackAddIteamList(itemDic);
        }
        else
        {
            itemDic = new Dictionary<int, int>();
        }

        if (type != 1)
        {
            GameManager.Instance.AwardIteam(type, thisGetCoin, thisGetDiamond, itemDic);
        }
        else
        {
            if (itemDic.Count > 0)
            {
                foreach (var iteamdic in itemDic)
                {
                    GameManager.Instance.ShowHUD(GameData.GetIteamName(iteamdic.Key));

                }
            }
        }
    }
    /// <summary>
    /// Both overloads set the boss CD interval, refresh tower stats, lock layers and flag the
    /// victory screen as open before showing it; this one also passes the server's gold, diamond
    /// and items.
    /// </summary>
    public void OnBossOver(BossEndResponse info)
    {

        UIManageCC.Instance.onBoss时间CD间隔 = 0.1f;
        ScrUIRightPanle.Instance.刷新塔的各项属性();
        ScrUILeftPanle.Instance.LayerLock();
        UIManageCC.Instance.ui_胜利界面已经打开阀 = true;
        GameManager.Instance.ShowVictory(Singleton<TextDataManger>.Instance.LocalLanguageDesc(772), info.GetGold, info.GetDiamond, info.ItemDic);
    }

    public void OnBossOver()
    {

        UIManageCC.Instance.onBoss时间CD间隔 = 0.1f;
        ScrUIRightPanle.Instance.刷新塔的各项属性();
        ScrUILeftPanle.Instance.LayerLock();
        UIManageCC.Instance.ui_胜利界面已经打开阀 = true;
        GameManager.Instance.ShowVictory(Singleton<TextDataManger>.Instance.LocalLanguageDesc(772));
    }

    /// <summary>
    /// Sends the end request for the given mode and routes the reply; type 1 ignores _waveNum.
    /// </summary>
    public async void SendWaveMessage(int _type,int _waveNum)
    {
        
        switch (_type)
        {
            case 1:
            {
                WaveResponse response = await NetManager.Instance.GameService.WaveEnd();
                // A Result of -1 returns to the start panel with a message box. Otherwise a single
                // positive ItemId becomes a one-item list, and diamonds are passed as 0, so the
                // local diamond total is left alone.
                if (response.Result == -1)
                {
                    GameManager.Instance.BackStartPanel();
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(326),35, 1.0f, "普通弹窗");
                }
                else
                {
                    if (response.ItemId > 0)
                    {
                        List<int> IteamList = new List<int>();
                        IteamList.Add(response.ItemId);
                        OnWaveOver(1, response.GetGold, response.Gold, 0, 0, IteamList);
                    }
                    else
                    {
                        OnWaveOver(1, response.GetGold, response.Gold, 0, 0, new List<int>());
                    }
                }
                break;
            }
            case 2:
            {
                LuMasterResponse response = await NetManager.Instance.GameService.LuMaterEnd(_waveNum);
                // Negative results only play a sound and show a HUD. OnWaveOver is not reached, so
                // the mode stays 2 and the timed flow's -5 and -10 checks take over.
                switch (response.Result)
                {
                    case -1:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                        break;
                    case -2:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD("鲁大师次数不足");
                        break;
                    case -3:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(105));
                        break;
                    default:
                        DF.LuMasterLeftTimes = response.LuMasterTimes;
                        OnWaveOver(2, response.GetGold, response.Gold, response.GetDiamond, response.Diamond, response.ItemDic);
                        break; 
                }
                break;
            }
            case 3:
            {
                // This mode handles its own rewards without OnWaveOver. A null reply shows a
                // message box and stops; otherwise the remaining count is stored, and items, if
                // any, go to the backpack and the award panel.
                GreenCircleResponse response = await NetManager.Instance.GameService.GreenCircleEnd(_waveNum);
                

                if (response == null)
                {
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(350),35, 1.0f, "返回登录场景");
                    break;
                }
                else
                {
                    DF.XHQLeftTimes = response.GreenCircleTimes;
                }

                if (response.ItemDic != null && response.ItemDic.Count > 0)
                {

                    GameManager.Instance.BackPackAddIteamList(response.ItemDic);

                    GameManager.Instance.AwardIteam(3, 0, 0, response.ItemDic);
                }
                else
                {
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(322),35, 1.0f, "重新加载游戏场景");
                }
                break;
            }
            default:
                break;
        }
    }
}
