/*
 * Keeps the list of live enemies and drives the wave cycle. Update runs at most every 100 ms and
 * writes the countdown text according to which of three next-wave toggles is on. When 总部_请生产小兵 has
 * been set, it clears the flag, runs the between-wave bookkeeping and asks XHQEnemyCreateCC to
 * spawn wave boNum. 请求死亡 removes a dying enemy, pays kill gold plus extra drops for special types,
 * updates rank info and destroys the object. 新的一波开始前的业务 advances boNum, records tower damage
 * highs, pays interest and queues item drops by wave number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNix;
using UnityEngine;

public class XHQEnemyManage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can read it only after this object has awoken.
    /// </summary>
    public static XHQEnemyManage Instance;
    public List<XHQEnemy> AllEnemys = new List<XHQEnemy>();

    /// <summary>
    /// Kept equal to boNum + boNum_yg_suiji. For example, boNum 1 and offset 300 give 301; at the
    /// next wave 301 - 300 = 1, and with a new offset of 50 it becomes 1 + 50 + 1 = 52 = 2 + 50.
    /// </summary>
    public int boNum_yg = 0;
    public int boNum_yg_suiji = 0;
    public int 金币怪_记录第几个 = 1;
    public int 技能怪_记录第几个 = 1;
    public int boNum = 1;
    public float 利息翻倍值 = 1f;
    public int 发波开始时物品奖励倍数 = 1;

    public bool 总部_请生产小兵;
    public bool 正在生产小兵中;
    public int 波的CD倒计时时间 = 0;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        boNum = 1;
        boNum_yg_suiji = Utils.GetR(1, 999);
        boNum_yg = boNum + boNum_yg_suiji;
    }

    public void 请求死亡(XHQEnemy cScr)
    {
        if (AllEnemys.Contains(cScr))
        {
            AllEnemys.Remove(cScr);
        }
        // Gold drop grows with the square of DF.金币怪次数; with a count of 3 it adds 500 * 9 = 4500.
        if (cScr.敌人类型ID == 2 && cScr.特殊敌人类型ID == 1)
        {
            Debug.Log("开始掉落 金币怪  DF.goldXhq= " + DF.goldXhq + " DF.金币怪次数= " + DF.金币怪次数);
            DF.goldXhq += 500 * DF.金币怪次数 * DF.金币怪次数;
            Debug.Log("开始掉落 金币怪  DF.goldXhq= " + DF.goldXhq);
        }
        if (cScr.敌人类型ID == 2 && cScr.特殊敌人类型ID == 2)
        {
            Debug.Log("开始掉落 技能怪");
            // Queues 3n quality-2 drop groups and then n quality-3 groups, where n is DF.技能怪次数.
            for (int i = 0; i < DF.技能怪次数 * 3; i++)
            {
                DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
            }
            for (int i = 0; i < DF.技能怪次数; i++)
            {
                DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
            }
        }

        if (XHQDataInfoManger.Instance.isShow多怪toggle.isOn == true)
        {
            // Integer division applies. At boNum 10, 1000 / 50 = 20, so the base reward is 20 + 10
            // + 20 = 50; with the toggle on it is 50 / 2 + 10 = 35.
            DF.goldXhq += (boNum*boNum*boNum /50 + boNum+20)/2 +10;
         }else
        {
            DF.goldXhq += boNum * boNum * boNum / 50 + boNum + 20;
        }
        // Reports the enemy count after this enemy has been removed.
        XHQDataInfoManger.Instance.ModXHQRankInfo(XHQRankInfotype.Enemy, AllEnemys.Count);
        XHQDataInfoManger.Instance.刷新全局金币();
        Destroy(cScr.gameObject);
    }

    /// <summary>
    /// Environment.TickCount is in milliseconds, so the body below runs at most about ten times a
    /// second.
    /// </summary>
    private const int timeSpanMs = 100;
    private int nextSendTickCount = Environment.TickCount;

    void Update()
    {
        if (Environment.TickCount > nextSendTickCount)
        {
            if (DF.XHQ游戏可执行阀 == false)
            {
                // Both early returns skip the reschedule at the end, so these checks repeat every
                // frame until they pass.
                return;
            }
            // While a wave is being produced, only the waiting text is shown, and only when no
            // speed toggle is on.
            if (正在生产小兵中)
            {
                if (XHQDataInfoManger.Instance.Boss下一波Tgl_慢.isOn == false && XHQDataInfoManger.Instance.Boss下一波Tgl_中.isOn == false && XHQDataInfoManger.Instance.Boss下一波Tgl_快.isOn == false)
                {
                    XHQDataInfoManger.Instance.Set倒计时( Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) + boNum   + Singleton<TextDataManger>.Instance.LocalLanguageDesc(673)+ "   "+Singleton<TextDataManger>.Instance.LocalLanguageDesc(718) );
                }
                return;
            }
            if (XHQDataInfoManger.Instance.Boss下一波Tgl_慢.isOn == false && XHQDataInfoManger.Instance.Boss下一波Tgl_中.isOn == false && XHQDataInfoManger.Instance.Boss下一波Tgl_快.isOn == false)
            {
                XHQDataInfoManger.Instance.Set倒计时( Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) + boNum + Singleton<TextDataManger>.Instance.LocalLanguageDesc(673) + "  "  +Singleton<TextDataManger>.Instance.LocalLanguageDesc(719) + "[" + (int)TimerManager.Instance.GetTimerLeft("Boss下一波Btn") + "]");
            }
            if (XHQDataInfoManger.Instance.Boss下一波Tgl_慢.isOn == true)
            {
                XHQDataInfoManger.Instance.Set倒计时(Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) + boNum + Singleton<TextDataManger>.Instance.LocalLanguageDesc(673) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(720) + "[" + (int)TimerManager.Instance.GetTimerLeft("Boss下一波Btn") + "]");
            }
            if (XHQDataInfoManger.Instance.Boss下一波Tgl_中.isOn == true)
            {
                // The middle-speed toggle shows half the remaining timer; 30 s left displays [15].
                XHQDataInfoManger.Instance.Set倒计时( Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) +boNum + Singleton<TextDataManger>.Instance.LocalLanguageDesc(673) + "[" + (int)(TimerManager.Instance.GetTimerLeft("Boss下一波Btn") / 2f) + "] "  +Singleton<TextDataManger>.Instance.LocalLanguageDesc(721) );
            }
            if (XHQDataInfoManger.Instance.Boss下一波Tgl_快.isOn == true)
            {
                XHQDataInfoManger.Instance.Set倒计时( Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) + boNum   + Singleton<TextDataManger>.Instance.LocalLanguageDesc(673)+"_"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(722)+"           ");
            }
            // The flag is cleared before the work is done, so each request starts exactly one
            // wave.
            if (总部_请生产小兵)
            {
                总部_请生产小兵 = false;
                Debug.Log("倒计时 = 0 " + "开始屌用  生产一波敌人  ");
                新的一波开始前的业务();
                XHQEnemyCreateCC.Instance.生产一波敌人(boNum);
            }
            nextSendTickCount = (int)Environment.TickCount + timeSpanMs;
        }
    }

    public List<XHQEnemy> GetAbleAttRGEys(Transform cTrTransfrom, float cRg)
    {
        // The range test is inclusive, so an enemy at exactly cRg is returned. The result is a new
        // list built from AllEnemys.
        return AllEnemys.Where(t => cRg >= Vector3.Distance(t.transform.position, cTrTransfrom.position)).ToList();
    }

    void 新的一波开始前的业务()
    {

        boNum++;
        boNum_yg = boNum_yg - boNum_yg_suiji;
        boNum_yg_suiji = Utils.GetR(1, 999);
        boNum_yg = boNum_yg + boNum_yg_suiji + 1;

        // Keeps the highest single-round damage and its tower type, then zeroes each tower's round
        // counter for the next wave.
        for (int i = 0; i < XHQManage.Instance.towers.Count; i++)
        {
            if(XHQManage.Instance.towers[i].atkData_回合> DF.Xhq单回合最高伤害)
            {
                DF.Xhq单回合最高伤害 = XHQManage.Instance.towers[i].atkData_回合;
                DF.Xhq单回合最高伤害的塔= XHQManage.Instance.towers[i].TrType;
            }
            XHQManage.Instance.towers[i].atkData_回合 = 0;
        }

        // The multiplier is computed from the wave timer only when no enemies remain; otherwise
        // interest is paid at 1x.
        if (AllEnemys.Count <= 0)
        {
            // The timer value is halved with integer division and 6 is added; for example, 5 gives
            // 2 + 6 = 8, which is then clamped to the range 1 to 10.
            利息翻倍值 = (int)Utils.GetTimeDicByKey("每一波敌人的CD", 1111f, "获取___") / 2 + 6;
            if (利息翻倍值 >= 10)
            {
                利息翻倍值 = 10;
            }
            if (利息翻倍值 <= 1)
            {
                利息翻倍值 = 1;
            }
            // Larger gold balances replace high multipliers with lower ones; with 2,000,000 gold,
            // a multiplier of 8 becomes 1.
            if (DF.goldXhq >= 100000000)
            {
                if (利息翻倍值 >= 2)
                {
                    利息翻倍值 = 0.1f;
                }
            }
            else if (DF.goldXhq >= 10000000)
            {
                if (利息翻倍值 >= 3)
                {
                    利息翻倍值 = 0.3f;
                }
            }
            else if (DF.goldXhq >= 1000000)
            {
                if (利息翻倍值 >= 4)
                {
                    利息翻倍值 = 1;
                }
            }
            else if (DF.goldXhq >= 100000)
            {
                if (利息翻倍值 >= 5)
                {
                    利息翻倍值 = 3;
                }
            }
            else if (DF.goldXhq >= 100000)
            {
                if (利息翻倍值 >= 6)
                {
                    利息翻倍值 = 5;
                }
            }
            else if (DF.goldXhq >= 10000)
            {
                if (利息翻倍值 >= 7)
                {
                    利息翻倍值 = 7;
                }
            }
            else if (DF.goldXhq >= 1000)
            {
                if (利息翻倍值 >= 8)
                {
                    利息翻倍值 = 8;
                }
            }
            else if (利息翻倍值 >= 20)
            {
                利息翻倍值 = 20;
            }
        }
        else
        {
            利息翻倍值 = 1;
        }
        // Interest is 1% of gold times the multiplier, truncated to a long. For example, 5,000
        // gold keeps a multiplier of 8 and pays 50 * 8 = 400.
        long 利息 = (long)(DF.goldXhq * 0.01f);
        利息 = (long)(利息 * 利息翻倍值);
        DF.goldXhq = DF.goldXhq + 利息;
        DF.XHQ_利息总和 = DF.XHQ_利息总和 + 利息;
        BoInfoPanel.Instance.ChangeText(Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) + "【" + boNum + "】" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(673) + "  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(709) + ": " + AllEnemys.Count + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(655) + ": " + 利息);
        XHQDataInfoManger.Instance.刷新全局金币();

        // Item quality rises at waves 100 and 200, while the number of drop passes falls at 101
        // and 201.
        int 物品质量 = 1;
        if (boNum >= 200)
        {
            物品质量 = 3;
        }
        else if (boNum >= 100)
        {
            物品质量 = 2;
        }

        int 掉落次数 = 3;
        if (boNum > 200)
        {
            掉落次数 = 1;
        }
        else if (boNum > 100)
        {
            掉落次数 = 2;
        }
        for (int i = 0; i < 掉落次数; i++)
        {
            // Comparing float division with integer division is true only when boNum is a multiple
            // of 10. Wave 60 runs 3 passes of 1 group, wave 120 runs 2 passes of 2 groups, and
            // wave 210 runs 1 pass of 3 groups.
            if (boNum >= 50 && boNum / 10f == boNum / 10)
            {
                if (boNum > 200)
                {
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                }
                else if (boNum > 100)
                {
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                }
                else
                {
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                }

            }
            else if (boNum / 5f == boNum / 5)
            {
                // Reached only for multiples of 5 not handled above, such as wave 15 or 40. Each
                // pass also grants item 500051.
                if (boNum > 200)
                {
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
                }
                else if (boNum > 100)
                {
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
                }
                else
                {
                    DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(2));
                }
                GameData.IteamDataAnalysisXHQ(500051);
            }
            else if (boNum <= 10)
            {
                // Early waves that are not multiples of 5 grant eight random quality-1 items and
                // item 101161 per pass. With 3 passes, that is 24 random items plus 3 fixed ones.
                for (int j = 0; j < 8; j++)
                {
                    GameData.IteamDataAnalysisXHQ(XHQManage.Instance.随机掉落1个物品的ID(1));
                }
                GameData.IteamDataAnalysisXHQ(101161);
            }
            else
            {
                // All other waves grant one random item per pass, with its quality drawn by
                // Utils.GetR between 1 and 物品质量 + 1.
                GameData.IteamDataAnalysisXHQ(XHQManage.Instance.随机掉落1个物品的ID(Utils.GetR(1, 物品质量 + 1)));
            }
        }

        // Both multipliers are reset so the next wave starts from 1.
        利息翻倍值 = 1;
        发波开始时物品奖励倍数 = 1;
    }
}
