/*
 * Runs one game mode as a Unity component. Start resets the shared DF counters, the backpack and
 * the rank list, starts the mode's music and finally opens the DF.XHQ游戏可执行阀 gate. Update runs at
 * most every 200 ms of real time. On each run it adds up an extra enemy allowance from every
 * tower, shows the resulting limit and, when XHQEnemyManage holds more enemies than 50 plus that
 * allowance, closes the gate and builds a one-time result text. The item methods share the DF drop
 * and use counters with that result text: the drop methods count drops, and 使用了一个道具 counts uses
 * and turns an item ID into a numeric effect. UseIteam_资质丹_完整版 chains item choice, effect,
 * backpack removal and the properties panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class XHQManage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so any other script can reach this component once it has woken; a later
    /// instance's Awake replaces it.
    /// </summary>
    public static XHQManage Instance;
    /// <summary>
    /// Update reads every entry's pDtXhq.DataTrHpMax for the enemy limit, and PlayerDataXhq.Lever,
    /// atkData and TrType for the result text.
    /// </summary>
    public List<XHQTower> towers = new List<XHQTower>();

    public Transform eff_center__;
    public Transform eff_Enemys__;
    public Transform eff_弓箭__;
    public Transform 格子__;
    public Transform Tr__;

    /// <summary>
    /// Environment.TickCount is wall-clock milliseconds, so the throttle keeps working when
    /// Time.timeScale is 0.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;
    /// <summary>
    /// Gives at most five limit checks per second.
    /// </summary>
    const int timeSpanMs = 200;
    void Awake()
    {
        // Awake runs before this object's Start, so Instance is already set when Start and other
        // scripts use it.
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Keeps Update running while the app is unfocused; a sleepTimeout of -1 is Unity's
        // SleepTimeout.NeverSleep, which keeps the screen on.
        Application.runInBackground = true;
        Screen.sleepTimeout = -1;
        // Everything from here to the rank list resets the DF state to fresh-game values, starting
        // gold at 300.
        DF.goldXhq = 300;
        DF.xhqInfos.Clear();
        DF.XHQ_利息总和 = 0;
        // Four zeroed counters replace whatever array was there before.
        DF.已建造塔x的数量Xhq = new int[4];
        DF.bpItemDataDicXHQ.Clear();
        // Same refresh call that UseIteam makes after changing DF.bpItemDataDicXHQ, so the
        // backpack display follows the cleared dictionary.
        ATM.ATMTools.DisposeBackPackInfoXHQ();
        // The two skill-book counters zeroed next form the used/dropped ratio that Update's result
        // text rates, and Xhq单回合最高伤害 is printed there too.
        DF.金币怪次数 = 0;
        DF.技能怪次数 = 0;
        DF.Xhq总掉落技能书数量 = 0;
        DF.Xhq_使用技能书数量 = 0;
        DF.Xhq单回合最高伤害 = 0;

        AudioManager.Instance.PlayBGAudio("XHQ_BJ", 0.2f);
        AudioManager.Instance.StopBGAudio("GameBJ正义之路");


        // Each rank entry gets the localized text 684 plus a number suffix and all counters at
        // zero.
        XHQRankInfo xHQRankInfo = new XHQRankInfo();
        xHQRankInfo.name = TextDataManger.Instance.LocalLanguageDesc(684) + " 1";
        xHQRankInfo.coinNum = 0;
        xHQRankInfo.peopleNum = 0;
        xHQRankInfo.IntNum = 0;
        xHQRankInfo.enemyNum = 0;
        XHQRankInfo xHQRankInfo2 = new XHQRankInfo();
        xHQRankInfo2.name = TextDataManger.Instance.LocalLanguageDesc(684) + " 2";
        xHQRankInfo2.coinNum = 0;
        xHQRankInfo2.peopleNum = 0;
        xHQRankInfo2.IntNum = 0;
        xHQRankInfo2.enemyNum = 0;
        XHQRankInfo xHQRankInfo3 = new XHQRankInfo();
        xHQRankInfo3.name = TextDataManger.Instance.LocalLanguageDesc(684) + " 3";
        xHQRankInfo3.coinNum = 0;
        xHQRankInfo3.peopleNum = 0;
        xHQRankInfo3.IntNum = 0;
        xHQRankInfo3.enemyNum = 0;
        XHQRankInfo xHQRankInfo4 = new XHQRankInfo();
        xHQRankInfo4.name = TextDataManger.Instance.LocalLanguageDesc(684) + " 4";
        xHQRankInfo4.coinNum = 0;
        xHQRankInfo4.peopleNum = 0;
        xHQRankInfo4.IntNum = 0;
        xHQRankInfo4.enemyNum = 0;

        DF.xhqInfos.Add(xHQRankInfo);
        DF.xhqInfos.Add(xHQRankInfo);
        DF.xhqInfos.Add(xHQRankInfo2);
        DF.xhqInfos.Add(xHQRankInfo3);
        DF.xhqInfos.Add(xHQRankInfo4);

        // This first task text is overwritten by Update's limit text on its first run after 200
        // ms.
        XHQDataInfoManger.Instance.SetTaskContent(TextDataManger.Instance.LocalLanguageDesc(646));

        // Pushes the freshly seeded list to the display.
        XHQDataInfoManger.Instance.UpdateRankInfo(DF.xhqInfos);

        XHQDataInfoManger.Instance.刷新全局金币();
        // Opened last, after all resets. Update's failure branch needs it true and sets it false,
        // so the result screen is built at most once per Start.
        DF.XHQ游戏可执行阀 = true;
    }

    /// <summary>
    /// 临时外挂
    /// </summary>
    public void 临时外挂()
    {
        // Each call to 随机掉落3个物品(3) adds one to DF.Xhq总掉落技能书数量, so one run of this method adds 100
        // drops to the ratio shown at game end.
        for (int i = 0; i < 100; i++)
        {
            DropSelectPanel.Instance.AddNewDropGroup(随机掉落3个物品(3));
        }
    }
    public void PauseGame()
    {
        // Freezes time-scaled motion, but Update's TickCount throttle still runs, so the enemy
        // limit is still checked while paused.
        Time.timeScale = 0;
    }
    public void ContinueGame()
    {
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {
        // Returns early until 200 ms have passed since the last completed check.
        if (Environment.TickCount <= nextSendTickCount)
            return;


        // Example: two towers with DataTrHpMax 1,200,000 and 5,000 give 16 + 4 = 20, so the limit
        // shown and checked is 70.
        int xhq最大敌怪数 = 0;
        for (int i = 0; i < towers.Count; i++)
        {
            xhq最大敌怪数 += GetTrHpMax转化为的额外怪数((int)towers[i].pDtXhq.DataTrHpMax);
        }
        DF.XHQ加持允许场内最大敌人数 = xhq最大敌怪数;
        // Rebuilt on every throttled run, so the displayed limit follows tower stat changes.
        XHQDataInfoManger.Instance.SetTaskContent(TextDataManger.Instance.LocalLanguageDesc(648) + (DF.XHQ加持允许场内最大敌人数 + 50).ToString() + TextDataManger.Instance.LocalLanguageDesc(649));
        // Failure needs the count to be strictly above the limit; an enemy count equal to 50 plus
        // the allowance is still allowed.
        if (XHQEnemyManage.Instance.AllEnemys.Count > 50 + DF.XHQ加持允许场内最大敌人数 && DF.XHQ游戏可执行阀)
        {
            DF.XHQ游戏可执行阀 = false;
            // Restores timeScale 1 in case PauseGame had set it to 0.
            Instance.ContinueGame();
            //游戏失败
            ZendaNix.Utils.GetTimeDicByKey("每一波敌人的CD", 20, "删除key");
            #region //游戏失败表现
            // Starting at -99 lets the first tower win the first comparison. Because the test is
            // >=, a tie goes to the later tower in the list.
            long 单塔最大伤害 = -99;
            string 单塔最大伤害塔种类名 = "";

            int 塔总等级 = 0;
            long 总伤害 = 0;

            string 评价 = "";

            int 所有塔数量 = towers.Count;
            // The 0.001 keeps the division finite when nothing has dropped; 0 used of 0 dropped
            // gives ratio 0, the first band. Example: 3 used of 100 dropped gives about 0.03,
            // which falls in the 0.05 band and selects text 659. Any ratio above 0.2 leaves the
            // rating empty.
            if ((float)DF.Xhq_使用技能书数量 / ((float)DF.Xhq总掉落技能书数量 + 0.001f) <= 0.02f)
            {
                评价 = TextDataManger.Instance.LocalLanguageDesc(658);
            }
            else if ((float)DF.Xhq_使用技能书数量 / ((float)DF.Xhq总掉落技能书数量 + 0.001f) <= 0.05f)
            {
                评价 = TextDataManger.Instance.LocalLanguageDesc(659);
            }
            else if ((float)DF.Xhq_使用技能书数量 / ((float)DF.Xhq总掉落技能书数量 + 0.001f) <= 0.1f)
            {
                评价 = TextDataManger.Instance.LocalLanguageDesc(660);
            }
            else if ((float)DF.Xhq_使用技能书数量 / ((float)DF.Xhq总掉落技能书数量 + 0.001f) <= 0.2f)
            {
                评价 = TextDataManger.Instance.LocalLanguageDesc(661);
            }
            else if ((float)DF.Xhq_使用技能书数量 / ((float)DF.Xhq总掉落技能书数量 + 0.001f) >= 0.2f)
            {
                评价 = "";
            }
            // Adds up levels and damage and tracks the top-damage tower in one pass.
            for (int i = 0; i < towers.Count; i++)
            {
                塔总等级 += towers[i].PlayerDataXhq.Lever;
                总伤害 += towers[i].atkData;

                if (towers[i].atkData >= 单塔最大伤害)
                {
                    单塔最大伤害 = towers[i].atkData;
                    // Only TrType 0 to 3 have names; any other type keeps the name from an earlier
                    // tower, or the empty string.
                    if (towers[i].TrType == 0)
                    {
                        单塔最大伤害塔种类名 = "爆射塔";
                    }
                    if (towers[i].TrType == 1)
                    {
                        单塔最大伤害塔种类名 = "魔法塔";
                    }
                    if (towers[i].TrType == 2)
                    {
                        单塔最大伤害塔种类名 = "半藏塔";
                    }
                    if (towers[i].TrType == 3)
                    {
                        单塔最大伤害塔种类名 = "大炮塔";
                    }
                }
            }


            string 单回合最大伤害塔种类名 = "";
            // Same 0 to 3 name mapping for the DF single-round record; any other value leaves the
            // name empty.
            if (DF.Xhq单回合最高伤害的塔 == 0)
            {
                单回合最大伤害塔种类名 = "爆射塔";
            }
            if (DF.Xhq单回合最高伤害的塔 == 1)
            {
                单回合最大伤害塔种类名 = "魔法塔";
            }
            if (DF.Xhq单回合最高伤害的塔 == 2)
            {
                单回合最大伤害塔种类名 = "半藏塔";
            }
            if (DF.Xhq单回合最高伤害的塔 == 3)
            {
                单回合最大伤害塔种类名 = "大炮塔";
            }
            string 是否沉迷塔的评价 = "";

            // Bands on XHQEnemyManage.Instance.boNum: up to 80, 150, 200, 290, 390, then above.
            // Only the 80, 150 and 290 bands splice in the rating chosen above.
            if (XHQEnemyManage.Instance.boNum <= 80)
            {
                是否沉迷塔的评价 = TextDataManger.Instance.LocalLanguageDesc(662) +
                    评价 + "," +
                    TextDataManger.Instance.LocalLanguageDesc(663);
            }
            else if (XHQEnemyManage.Instance.boNum <= 150)
            {
                是否沉迷塔的评价 = TextDataManger.Instance.LocalLanguageDesc(664) +
                    评价 +
                    TextDataManger.Instance.LocalLanguageDesc(665);
            }
            else if (XHQEnemyManage.Instance.boNum <= 200)
            {
                是否沉迷塔的评价 = TextDataManger.Instance.LocalLanguageDesc(666);
            }
            else if (XHQEnemyManage.Instance.boNum <= 290)
            {
                是否沉迷塔的评价 = TextDataManger.Instance.LocalLanguageDesc(667) + "," +
                    评价 + "," +
                    TextDataManger.Instance.LocalLanguageDesc(668);
            }
            else if (XHQEnemyManage.Instance.boNum <= 390)
            {
                是否沉迷塔的评价 = TextDataManger.Instance.LocalLanguageDesc(669);
            }
            else
            {
                是否沉迷塔的评价 = TextDataManger.Instance.LocalLanguageDesc(670);
            }


            // The average level divides by Count + 0.01f, so zero towers prints 0 instead of NaN.
            // The skill-book percentage is truncated to two decimals: 3 used of 100 dropped gives
            // 3/100.001 = 0.0299997, times 10000 is 299.997, cast to int gives 299, and dividing
            // by 100f prints 2.99%.
            GameManager.Instance.结算界面ShowText(TextDataManger.Instance.LocalLanguageDesc(671) +
                "【" + 所有塔数量 + "】" + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(672) +
                "【" + XHQEnemyManage.Instance.boNum + "】" + TextDataManger.Instance.LocalLanguageDesc(673) + TextDataManger.Instance.LocalLanguageDesc(657) + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(674) +
                "【" + ZendaNix.Utils.将数字转化kmb进(DF.XHQ_利息总和) + "】" + TextDataManger.Instance.LocalLanguageDesc(655) + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(675) +
                "【" + 塔总等级 + "】 " +
                TextDataManger.Instance.LocalLanguageDesc(676) +
                "【" + (塔总等级 / ((float)towers.Count + .01f) + "】") + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(677) +
                "【" + (单塔最大伤害塔种类名 + "】") + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(678) +
                "【" + (ZendaNix.Utils.将数字转化kmb进(单塔最大伤害)) + "】" + TextDataManger.Instance.LocalLanguageDesc(393) + TextDataManger.Instance.LocalLanguageDesc(679) + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(680) +
                "【" + (单回合最大伤害塔种类名 + "】") + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(678) +
                "【" + (ZendaNix.Utils.将数字转化kmb进(DF.Xhq单回合最高伤害)) + "】" + TextDataManger.Instance.LocalLanguageDesc(393) + TextDataManger.Instance.LocalLanguageDesc(679) + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(681) +
                "【" + ((总伤害 / (towers.Count + 1) + "】")) + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(682) +
                "【" + (DF.Xhq总掉落技能书数量) + "】" + TextDataManger.Instance.LocalLanguageDesc(242) + "\n" +
                TextDataManger.Instance.LocalLanguageDesc(805) +
                "【" + ((int)(((float)DF.Xhq_使用技能书数量 / ((float)DF.Xhq总掉落技能书数量 + 0.001f)) * 10000) / 100f) + "%】\n" +
                是否沉迷塔的评价);

            #endregion
        }

        // Set after the check on every path, so the next check comes 200 ms after this one ends.
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// The result is boxed as object and unboxed to T, so T must equal the boxed type. That is int
    /// for IDs 500051 to 500053 and for 100000 to 200000, and double for 500011 to 500013; any
    /// other T throws InvalidCastException. c资质oder 1 to 4 selects Hp, Atk, AtkSP or AtkRG.
    /// </summary>
    public T 使用了一个道具<T>(ATM.PlayerDataXhq ls_py, int c物品ID, int c资质oder = 1)
    {
        // Counted before any branch, so every call counts toward the used/dropped ratio, including
        // calls that return 0 or reach an error log.
        DF.Xhq_使用技能书数量++;
        if (500051 <= c物品ID && c物品ID <= 500053)
        {
            // && binds tighter than ||, so each line pairs one order with its own spot field. Any
            // selected spot of zero or less returns int 0.
            if (c资质oder == 1 && ls_py.HpSpot <= 0
                || c资质oder == 2 && ls_py.AttSpot <= 0
                || c资质oder == 3 && ls_py.AttSPSpot <= 0
                || c资质oder == 4 && ls_py.AttRGSpot <= 0)
            {
                Debug.LogWarning("这个人对 0 属性点的塔使用了丹  c物品ID= " + c物品ID + "  c资质oder=" + c资质oder);

                return (T)(object)0;
            }

            if (500051 == c物品ID)
            {
                // 500051 always yields 1 once the spot check passes.
                return (T)(object)1;
            }
            if (500052 == c物品ID)
            {
                // 500052 yields the selected spot capped at 50: AttSpot 37 returns 37, AttSpot 120
                // returns 50.
                if (c资质oder == 1)
                {
                    if (ls_py.HpSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.HpSpot = " + ls_py.HpSpot);
                        return (T)(object)ls_py.HpSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.HpSpot = " + ls_py.HpSpot);

                        return (T)(object)50;
                    }
                }
                else if (c资质oder == 2)
                {
                    if (ls_py.AttSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.AttSpot = " + ls_py.AttSpot);

                        return (T)(object)ls_py.AttSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.AttSpot = " + ls_py.AttSpot);

                        return (T)(object)50;
                    }
                }
                else if (c资质oder == 3)
                {
                    if (ls_py.AttSPSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.AttSPSpot = " + ls_py.AttSPSpot);

                        return (T)(object)ls_py.AttSPSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.AttSPSpot = " + ls_py.AttSPSpot);
                        return (T)(object)50;
                    }
                }
                else if (c资质oder == 4)
                {
                    if (ls_py.AttRGSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.AttRGSpot = " + ls_py.AttRGSpot);

                        return (T)(object)ls_py.AttRGSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.AttRGSpot = " + ls_py.AttRGSpot);

                        return (T)(object)50;
                    }
                }
                // Reached only when c资质oder is outside 1 to 4; the result is then 50.
                return (T)(object)50; ;
            }
            // 500053 yields the whole selected spot. An order outside 1 to 4 falls through to the
            // error log near the end.
            if (500053 == c物品ID)
            {
                if (c资质oder == 1)
                {
                    Debug.Log("洗点丹 ls_py.HpSpot = " + ls_py.HpSpot);

                    return (T)(object)ls_py.HpSpot;
                }
                else if (c资质oder == 2)
                {
                    Debug.Log("洗点丹 ls_py.AttSpot = " + ls_py.AttSpot);
                    return (T)(object)ls_py.AttSpot;
                }
                else if (c资质oder == 3)
                {
                    Debug.Log("洗点丹 ls_py.AttSPSpot = " + ls_py.AttSPSpot);
                    return (T)(object)ls_py.AttSPSpot;
                }
                else if (c资质oder == 4)
                {
                    Debug.Log("洗点丹 ls_py.AttRGSpot = " + ls_py.AttRGSpot);
                    return (T)(object)ls_py.AttRGSpot;
                }
            }
        }
        else if (500011 <= c物品ID && c物品ID <= 500013)
        {
            // Gap is Max minus current for the selected stat. The small 0.002 to 0.006 branch is
            // taken only when gap times at least 0.005, plus 0.005, is 0.003 or less, which needs
            // a negative gap (current above max). Otherwise the result is gap times GetR(0.01,
            // 0.1) plus 0.05. Example: HpMax 10, Hp 4 and a roll of 0.05 give 6 × 0.05 + 0.05 =
            // 0.35; a gap of 0 gives 0.05.
            if (500011 == c物品ID)
            {
                if (c资质oder == 1)
                {

                    double ls_加成回合数;
                    if ((ls_py.ZzTr.HpMax - ls_py.ZzTr.Hp) * ZendaNix.Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.0030f)
                    {
                        ls_加成回合数 = ZendaNix.Utils.GetR(0.0020f, 0.0060f);
                    }
                    else
                    {
                        ls_加成回合数 = (ls_py.ZzTr.HpMax - ls_py.ZzTr.Hp) * ZendaNix.Utils.GetR(0.01f, 0.1f) + 0.05f;
                    }
                    return (T)(object)ls_加成回合数;
                }
                else if (c资质oder == 2)
                {

                    double ls_加成回合数;
                    if ((ls_py.ZzTr.AtkMax - ls_py.ZzTr.Atk) * ZendaNix.Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.0030f)
                    {
                        ls_加成回合数 = ZendaNix.Utils.GetR(0.0020f, 0.0060f);
                    }
                    else
                    {
                        ls_加成回合数 = (ls_py.ZzTr.AtkMax - ls_py.ZzTr.Atk) * ZendaNix.Utils.GetR(0.01f, 0.1f) + 0.05f;
                    }
                    return (T)(object)ls_加成回合数;
                }
                else if (c资质oder == 3)
                {

                    double ls_加成回合数;
                    if ((ls_py.ZzTr.AtkSPMax - ls_py.ZzTr.AtkSP) * ZendaNix.Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.003f)
                    {
                        ls_加成回合数 = ZendaNix.Utils.GetR(0.002f, 0.006f);
                    }
                    else
                    {
                        ls_加成回合数 = (ls_py.ZzTr.AtkSPMax - ls_py.ZzTr.AtkSP) * ZendaNix.Utils.GetR(0.01f, 0.1f) + 0.05f;
                    }
                    return (T)(object)ls_加成回合数;
                }
                else if (c资质oder == 4)
                {

                    double ls_加成回合数;
                    if ((ls_py.ZzTr.AtkRGMax - ls_py.ZzTr.AtkRG) * ZendaNix.Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.0030f)
                    {
                        ls_加成回合数 = ZendaNix.Utils.GetR(0.0020f, 0.0060f);
                    }
                    else
                    {
                        ls_加成回合数 = (float)((ls_py.ZzTr.AtkRGMax - ls_py.ZzTr.AtkRG) * ZendaNix.Utils.GetR(0.01f, 0.1f) + 0.05f);
                    }
                    return (T)(object)ls_加成回合数;
                }
            }
            else if (500012 == c物品ID)
            {

                // 500012 ignores the stat gap and the order and returns a GetR roll between 0.010
                // and 0.030.
                double ls_加成回合数 = ZendaNix.Utils.GetR(0.010f, 0.030f);
                return (T)(object)ls_加成回合数;
            }
            else if (500013 == c物品ID)
            {
                // 500013 also ignores the gap, with a larger roll between 0.040 and 0.080.
                double ls_加成回合数 = ZendaNix.Utils.GetR(0.040f, 0.080f);
                return (T)(object)ls_加成回合数;
            }
        }
        else if (100000 <= c物品ID && c物品ID <= 200000)
        {

            // 666 is the value this branch returns for a newly learned slot. With free capacity,
            // up to 20 existing skills always succeed; beyond 20 the chance from 学习技能某格子时的概率 goes
            // to GetYFbyBl. A full list or a failed roll instead returns an existing slot index
            // from GetR(0, skills.Count).
            if (ls_py.skills.Count < ls_py.SkMaxNum)
            {
                if (ls_py.skills.Count <= 20 || ZendaNix.Utils.GetYFbyBl(学习技能某格子时的概率(ls_py.skills.Count, ls_py.skills, c物品ID)))
                {
                    Debug.Log("ls_格子oder = 领悟了!!" + 666);
                    return (T)(object)666;
                }

            }
            int ls_格子oder = ZendaNix.Utils.GetR(0, ls_py.skills.Count);
            Debug.Log("ls_格子oder = " + ls_格子oder);
            return (T)(object)ls_格子oder;
        }
        else
        {
            // IDs outside all three ranges end here. Unboxing null to a value-type T such as int
            // or double throws NullReferenceException.
            Debug.LogError("出现异常  1!! 使用了一个道具  c物品ID= " + c物品ID + "  c资质oder=" + c资质oder);
            return (T)(object)null;
        }
        // Reached when a 500053 or 500011 ID comes with an order outside 1 to 4.
        Debug.LogError("出现异常  2!! 使用了一个道具  c物品ID= " + c物品ID + "  c资质oder=" + c资质oder);
        return (T)(object)null;

    }

    /// <summary>
    /// Unity里Mathf中已经内置了类似函数——使用数学公式a^n=1/(a^-n)
    /// </summary>
    private float 学习技能某格子时的概率(int c技能个数, List<int> c已有技能, int 技能ID)
    {
        // Defaults a = 0.5 and n = 1. An ID whose last digit is 3 uses 0.6 and 10, and a last
        // digit of 2 uses 0.55 and 4.
        float ls_a=0.5f;
        float ls_n=1f;

        if (ZendaNix.Utils.Get一串6位数的个位数(技能ID) == 3)
        {
            ls_a = 0.6f;
            ls_n = 10f;
        }
        else if (ZendaNix.Utils.Get一串6位数的个位数(技能ID) == 2)
        {
            ls_a = 0.55f;
            ls_n = 4f;
        }


        // When c已有技能 lacks 技能ID − 90000 (for 100012 it looks for 10012), a becomes 0.6 and n grows
        // by half.
        if (!c已有技能.Contains(技能ID - 90000))
        {
            ls_a = 0.6f;
            ls_n *= 1.5f;
        }


        // Result is a raised to the skill count, times n. Example: an ID ending in 3, with the
        // lookup ID present and 22 skills, gives 0.6^22 × 10 ≈ 0.00013.
        return Mathf.Pow(ls_a, c技能个数) * ls_n;
    }


    /// <summary>
    /// Levels 1 to 3 pick one of 21 base IDs and add the level: base 101140 at level 2 gives
    /// 101142, and 500050 gives 500051 to 500053. Any other level returns 500011. Unlike the two
    /// drop methods below, this one does not change DF.Xhq总掉落技能书数量.
    /// </summary>
    public int 随机道具(int c物品级别)
    {
        if (c物品级别 <= 000 || c物品级别 >= 4)
            return 500011;
        List<int> ls_ls = new List<int>();

        ls_ls.Add(100010);
        ls_ls.Add(100030);
        ls_ls.Add(100070);
        ls_ls.Add(100090);
        ls_ls.Add(100110);
        ls_ls.Add(100130);
        ls_ls.Add(100150);
        ls_ls.Add(100170);
        ls_ls.Add(100190);
        ls_ls.Add(100210);

        ls_ls.Add(101000);
        ls_ls.Add(101020);
        ls_ls.Add(101080);
        ls_ls.Add(101100);
        ls_ls.Add(101140);
        ls_ls.Add(101160);
        ls_ls.Add(101180);

        ls_ls.Add(102020);
        ls_ls.Add(102060);

        ls_ls.Add(107100);

        ls_ls.Add(500050);


        return ls_ls[ZendaNix.Utils.GetR(0, ls_ls.Count)] + c物品级别;

    }
    public int[] 随机掉落3个物品(int c物品级别)
    {
        // Only levels 0 to 3 are valid. The fallback returns three 500011 and is not counted as a
        // drop.
        if (c物品级别 <= -1 || c物品级别 >= 4)
        {
            Debug.LogError("返回三个 500011");
            return new int[3] { 500011, 500011, 500011 };
        }
        // One drop is counted per call, although three IDs are returned.
        DF.Xhq总掉落技能书数量++;
        List<int> ls_ls = new List<int>();

        ls_ls.Add(100010);
        ls_ls.Add(100030);
        ls_ls.Add(100070);
        ls_ls.Add(100090);
        ls_ls.Add(100110);
        ls_ls.Add(100130);
        ls_ls.Add(100150);
        ls_ls.Add(100170);
        ls_ls.Add(100190);
        ls_ls.Add(100210);

        ls_ls.Add(101000);
        ls_ls.Add(101100);
        ls_ls.Add(101140);
        ls_ls.Add(101160);


        ls_ls.Add(102020);

        ls_ls.Add(500010);
        ls_ls.Add(500050);

        ls_ls.Add(101180);

        int a_0;
        int a_1;
        int a_2;

        // Level 0 rolls each of three grades on its own: a roll of 0.98 or more gives 3, 0.6 or
        // more gives 2, else 1. The IDs are 500010 plus the grade, so 500011 to 500013, the range
        // 使用了一个道具 handles as doubles. With a uniform roll the grades come about 60%, 38% and 2% of
        // the time.
        if (c物品级别 == 0)
        {
            int[] ls_ints = new int[3] { 1, 1, 1 };
            for (int i = 0; i < 3; i++)
            {
                float 品级概率 = ZendaNix.Utils.GetR(0f, 1f);
                if (品级概率 >= 0.98f)
                {
                    ls_ints[i] = 3;
                }
                else if (品级概率 >= 0.6f)
                {
                    ls_ints[i] = 2;
                }
                else
                {
                    ls_ints[i] = 1;
                }
            }
             a_0 = 500010 + ls_ints[0];
             a_1 = 500010 + ls_ints[1];
             a_2 = 500010 + ls_ints[2];
            return new int[3] { a_0, a_1, a_2 };
        }
        // Three independent picks from the 18-entry list, so duplicates are possible. Base 500010
        // and 500050 become 500011 to 500013 and 500051 to 500053.
        a_0 = ls_ls[ZendaNix.Utils.GetR(0, ls_ls.Count)] + c物品级别;
        a_1 = ls_ls[ZendaNix.Utils.GetR(0, ls_ls.Count)] + c物品级别;
        a_2 = ls_ls[ZendaNix.Utils.GetR(0, ls_ls.Count)] + c物品级别;

        return new int[3] { a_0, a_1, a_2 };

    }
    public int 随机掉落1个物品的ID(int c物品级别)
    {
        // Same level range and counting as 随机掉落3个物品, but only one ID is returned.
        if (c物品级别 <= -1 || c物品级别 >= 4)
        {
            Debug.LogError("输入值异常");
            return 500011;
        }
        DF.Xhq总掉落技能书数量++;
        List<int> ls_ls = new List<int>();

        ls_ls.Add(100010);
        ls_ls.Add(100030);
        ls_ls.Add(100070);
        ls_ls.Add(100090);
        ls_ls.Add(100110);
        ls_ls.Add(100130);
        ls_ls.Add(100150);
        ls_ls.Add(100170);
        ls_ls.Add(100190);
        ls_ls.Add(100210);

        ls_ls.Add(101000);
        ls_ls.Add(101100);
        ls_ls.Add(101140);
        ls_ls.Add(101160);


        ls_ls.Add(102020);

        ls_ls.Add(500010);
        ls_ls.Add(500050);
        ls_ls.Add(101180);



        if (c物品级别 == 0)
        {
            int[] ls_ints = new int[3] { 1, 1, 1 };
            for (int i = 0; i < 3; i++)
            {
                float 品级概率 = ZendaNix.Utils.GetR(0f, 1f);
                if (品级概率 >= 0.98f)
                {
                    ls_ints[i] = 3;
                }
                else if (品级概率 >= 0.6f)
                {
                    ls_ints[i] = 2;
                }
                else
                {
                    ls_ints[i] = 1;
                }
            }

            // Level 0 returns 500010 plus the first rolled grade.
            return 500010 + ls_ints[0];
        }
        // Level 1 to 3 returns one pick from the same 18 bases plus the level.
        return ls_ls[ZendaNix.Utils.GetR(0, ls_ls.Count)] + c物品级别;

    }


    /// <summary>
    /// Checks run from the highest threshold down, so the first match wins: 1,200,000 gives 16,
    /// 5,000 gives 4, and anything below 1,000, including negatives, gives 1.
    /// </summary>
    private int GetTrHpMax转化为的额外怪数(int cNum)
    {
        if (cNum >= 30000000)
        {
            return 30;
        }
        if (cNum >= 25000000)
        {
            return 24;
        }
        if (cNum >= 20000000)
        {
            return 23;
        }

        if (cNum >= 15000000)
        {
            return 22;
        }
        if (cNum >= 10000000)
        {
            return 21;
        }
        if (cNum >= 6000000)
        {
            return 20;
        }


        if (cNum >= 3000000)
        {
            return 19;
        }
        if (cNum >= 1800000)
        {
            return 18;
        }
        if (cNum >= 1400000)
        {
            return 17;
        }
        if (cNum >= 1000000)
        {
            return 16;
        }

        if (cNum >= 600000)
        {
            return 13;
        }
        if (cNum >= 400000)
        {
            return 12;
        }
        if (cNum >= 200000)
        {
            return 11;
        }
        if (cNum >= 100000)
        {
            return 10;
        }
        if (cNum >= 50000)
        {
            return 8;
        }

        if (cNum >= 10000)
        {
            return 7;
        }
        if (cNum >= 5000)
        {
            return 4;
        }
        if (cNum >= 1000)
        {
            return 3;
        }
        return 1;
    }



    /// <summary>
    /// 使用资质丹
    /// </summary>
    /// <param name="ls_物品序列id">1 血量</param>
    /// <param name="是否需要提示不足hud">防止递归</param>
    public void UseIteam_资质丹_完整版(ATM.PlayerDataXhq playerDataXhq, int ls_物品序列id, bool 是否需要提示不足hud = true)
    {
        // -1 means nothing usable. The choice always looks at the Hp ratio, whatever the order: at
        // 0.35 or less 500012 is preferred, otherwise 500011, and each falls back to the other
        // when it is missing from the backpack.
        int ls_使用丹药的类型 = -1;
        if (playerDataXhq.ZzTr.Hp / playerDataXhq.ZzTr.HpMax <= 0.35f)
        {
            if (DF.bpItemDataDicXHQ.ContainsKey(500012))
            {
                ls_使用丹药的类型 = 500012;
            }
            else if (DF.bpItemDataDicXHQ.ContainsKey(500011))
            {
                ls_使用丹药的类型 = 500011;
            }
        }
        else
        {
            if (DF.bpItemDataDicXHQ.ContainsKey(500011))
            {
                ls_使用丹药的类型 = 500011;
            }
            else if (DF.bpItemDataDicXHQ.ContainsKey(500012))
            {
                ls_使用丹药的类型 = 500012;
            }
        }



        // Any value of 1000 or less means neither item was found. Recursive calls pass false, so
        // running out during a repeat ends silently instead of showing HUD 432.
        if (ls_使用丹药的类型 <= 1000)
        {
            if (!是否需要提示不足hud)
                return;
            GameManager.Instance.ShowHUD("  <color=#325EFFff> " + TextDataManger.Instance.LocalLanguageDesc(432) + " </color> ");
            return;
        }
        // double matches the boxed double returned for 500011 and 500012.
        var ls_加Num = 使用了一个道具<double>(playerDataXhq, ls_使用丹药的类型, ls_物品序列id);

        // An exactly zero effect shows HUD 381 and neither consumes the item nor calls the panel.
        if (ls_加Num == 0)
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(381));
        }
        else
        {
            // Consumes one item before the panel applies the gain to the chosen stat.
            UseIteam(ls_使用丹药的类型);
            PropertiesPanele.Instance.UseAptitudeMedicine(ls_加Num, ls_物品序列id, playerDataXhq, false);
        }

        // Repeats while the chosen stat is at 65% of its max or less. Each round that applies an
        // effect uses one item, and the repeat ends once the ratio passes 0.65 or the backpack has
        // neither item.
        if (ls_物品序列id == 1 && playerDataXhq.ZzTr.Hp / playerDataXhq.ZzTr.HpMax <= 0.65f)
        {
            UseIteam_资质丹_完整版(playerDataXhq, ls_物品序列id, false);
        }
        else if (ls_物品序列id == 2 && playerDataXhq.ZzTr.Atk / playerDataXhq.ZzTr.AtkMax <= 0.65f)
        {
            UseIteam_资质丹_完整版(playerDataXhq, ls_物品序列id, false);
        }
        else if (ls_物品序列id == 3 && playerDataXhq.ZzTr.AtkSP / playerDataXhq.ZzTr.AtkSPMax <= 0.65f)
        {
            UseIteam_资质丹_完整版(playerDataXhq, ls_物品序列id, false);
        }
        else if (ls_物品序列id == 4 && playerDataXhq.ZzTr.AtkRG / playerDataXhq.ZzTr.AtkRGMax <= 0.65f)
        {
            UseIteam_资质丹_完整版(playerDataXhq, ls_物品序列id, false);
        }
    }

    /// <summary>
    /// A missing key does nothing. A count of 1 removes the entry and higher counts go down by one,
    /// and the backpack display is refreshed only when something changed.
    /// </summary>
    public void UseIteam(int skillid)
    {
        if (DF.bpItemDataDicXHQ.ContainsKey(skillid))
        {
            if (DF.bpItemDataDicXHQ[skillid].count == 1)
            {
                DF.bpItemDataDicXHQ.Remove(skillid);
            }
            else
            { 
                DF.bpItemDataDicXHQ[skillid].count--;
            }
            ATM.ATMTools.DisposeBackPackInfoXHQ();
        }
    }
}
