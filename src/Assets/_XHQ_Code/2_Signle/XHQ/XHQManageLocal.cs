/*
 * Runs a local single-player round of the tower game. Start resets the shared DF state (gold, rank
 * list, per-type build counts, XHQ backpack) and then pushes the task text, rank list and gold to
 * XHQDataInfoManger. Update checks the enemy count every 200 ms and changes scene once it reaches
 * 120. The remaining public methods are calculators that other code calls. 使用了一个道具 turns an item
 * ID and a stat order into a number, and the two random methods build item IDs by adding a level
 * to a base ID. These calculators only read player data and write logs; they change no state.
 */
using System;
using System.Collections.Generic;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.UI;
using ATM;
using ZendaNix;
using Random = UnityEngine.Random;

public class XHQManageLocal : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static XHQManageLocal Instance;
    public Transform eff_center__;//特效格子 
    public Transform eff_Enemys__;//敌人数量 
    public Transform eff_弓箭__;//弓箭 


    public Transform 格子__;//格子 显示用 
    public Transform Tr__; //塔 显示用

    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        Application.runInBackground = true;
        Screen.sleepTimeout = -1; // 表示手机永远不会自动睡眠


        DF.goldXhq = 100; //初始 近战sp 远程rgsp 增加速度  
        // DF is shared, so it is cleared before the rank rows are added below; this way it holds
        // only this round's entries.
        DF.xhqInfos.Clear();
        // This is a fresh four-slot counter array, so indices 0 to 3 start at zero.
        DF.已建造塔x的数量Xhq = new int[4];
        DF.bpItemDataDicXHQ.Clear();
        ATMTools.DisposeBackPackInfoXHQ();

        //伤害统计 赋值  
        XHQRankInfo info;
        info = new XHQRankInfo();
        info.name = "玩家1";
        info.coinNum = 0;
        info.peopleNum = 0;
        info.IntNum = 0;
        info.enemyNum = 0;
        DF.xhqInfos.Add(info);
        DF.xhqInfos.Add(info);

        info = new XHQRankInfo();
        info.name = "玩家2";
        info.coinNum = 0;
        info.peopleNum = 0;
        info.IntNum = 0;
        info.enemyNum = 0;
        DF.xhqInfos.Add(info);

        info = new XHQRankInfo();
        info.name = "玩家3";
        info.coinNum = 0;
        info.peopleNum = 0;
        info.IntNum = 0;
        info.enemyNum = 0;
        DF.xhqInfos.Add(info);

        info = new XHQRankInfo();
        info.name = "玩家4";
        info.coinNum = 0;
        info.peopleNum = 0;
        info.IntNum = 0;
        info.enemyNum = 0;
        DF.xhqInfos.Add(info);

        // Order matters: the rank and gold views are refreshed only after every DF field above has
        // been reset and filled.
        XHQDataInfoManger.Instance.SetTaskContent(TextDataManger.Instance.LocalLanguageDesc(647));
        XHQDataInfoManger.Instance.UpdateRankInfo(DF.xhqInfos);
        XHQDataInfoManger.Instance.刷新全局金币();
    }

    // ms 计时
    const int timeSpanMs = 200;
    /// <summary>
    /// Starts at the current tick, so the first check runs on the first Update after the tick
    /// counter moves on.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;

    public List<XHQTower> towers = new List<XHQTower>();
    /// <summary>
    /// One-shot latch: once the scene change has been requested, later checks skip it even if 120
    /// or more enemies remain.
    /// </summary>
    bool 游戏可继续阀 = true;

    /// <summary>
    /// Throttles the check to at most once per 200 ms: at tick 1000 with a deadline of 990 it
    /// checks, then moves the deadline to 1200.
    /// </summary>
    private void Update()
    {
        if (Environment.TickCount > nextSendTickCount)
        {
            if (XHQEnemyManage.Instance.AllEnemys.Count >= 120 && 游戏可继续阀)
            {
                游戏可继续阀 = false;
                GameManager.Instance.GotoXHQLocalScence();
            }

            // 次にSendする時間を計算する。
            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }


    /// <summary>
    /// 使用了一个道具 c资质oder 1 HP 2 ATT 3 ATTSP 4 ATTRG c物品ID 物品ID
    /// </summary>
    public T 使用了一个道具<T>(PlayerDataXhq ls_py, int c物品ID, int c资质oder = 1)
    {
        // The result is boxed to T, but the boxed type differs by branch: int literals, the float
        // ls_升级值, the Spot values, or the stat expressions. Unboxing with (T)(object) throws
        // unless T matches exactly, so a caller must ask for the type its branch produces. A null
        // result with a value-type T also throws.
        if (500051 <= c物品ID && c物品ID <= 500053) //洗点丹
        {
            // Any stat with no points left returns 0 before any item-specific rule runs, for
            // example order 2 with AttSpot 0.
            if ((c资质oder == 1 && ls_py.HpSpot <= 0) || (c资质oder == 2 && ls_py.AttSpot <= 0) || (c资质oder == 3 && ls_py.AttSPSpot <= 0) || (c资质oder == 4 && ls_py.AttRGSpot <= 0))
            {
                Debug.LogWarning("这个人对 0 属性点的塔使用了丹  c物品ID= " + c物品ID + "  c资质oder=" + c资质oder);
                return (T) (object) 0;
            }

            // 500051 always gives a flat 1, whatever points remain.
            if (500051 == c物品ID) //铜洗点丹
            {
                return (T) (object) 1;
            }
            else if (500052 == c物品ID) //普通丹
            {
                // 500052 gives the remaining points capped at 50: HpSpot 30 returns 30, and HpSpot
                // 80 returns 50.
                if (c资质oder == 1)
                {
                    if (ls_py.HpSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.HpSpot = " + ls_py.HpSpot);
                        return (T) (object) ls_py.HpSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.HpSpot = " + ls_py.HpSpot);
                        return (T) (object) 50;
                    }
                }
                else if (c资质oder == 2)
                {
                    if (ls_py.AttSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.AttSpot = " + ls_py.AttSpot);
                        return (T) (object) ls_py.AttSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.AttSpot = " + ls_py.AttSpot);

                        return (T) (object) 50;
                    }
                }
                else if (c资质oder == 3)
                {
                    if (ls_py.AttSPSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.AttSPSpot = " + ls_py.AttSPSpot);
                        return (T) (object) ls_py.AttSPSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.AttSPSpot = " + ls_py.AttSPSpot);
                        return (T) (object) 50;
                    }
                }
                else if (c资质oder == 4)
                {
                    if (ls_py.AttRGSpot <= 50)
                    {
                        Debug.Log("洗点丹 不足50 按照剩余算 ls_py.AttRGSpot = " + ls_py.AttRGSpot);
                        return (T) (object) ls_py.AttRGSpot;
                    }
                    else
                    {
                        Debug.Log("洗点丹 足50 按照 50算 ls_py.AttRGSpot = " + ls_py.AttRGSpot);
                        return (T) (object) 50;
                    }
                }

                // An order outside 1 to 4 passes the zero check above and lands here, returning
                // 50.
                return (T) (object) 50;
            }
            else if (500053 == c物品ID)
            {
                // 500053 returns all remaining points of the chosen stat. An order outside 1 to 4
                // falls through to the error at the end of the method.
                if (c资质oder == 1)
                {
                    Debug.Log("洗点丹 ls_py.HpSpot = " + ls_py.HpSpot);
                    return (T) (object) ls_py.HpSpot;
                }

                if (c资质oder == 2)
                {
                    Debug.Log("洗点丹 ls_py.AttSpot = " + ls_py.AttSpot);
                    return (T) (object) ls_py.AttSpot;
                }

                if (c资质oder == 3)
                {
                    Debug.Log("洗点丹 ls_py.AttSPSpot = " + ls_py.AttSPSpot);
                    return (T) (object) ls_py.AttSPSpot;
                }

                if (c资质oder == 4)
                {
                    Debug.Log("洗点丹 ls_py.AttRGSpot = " + ls_py.AttRGSpot);
                    return (T) (object) ls_py.AttRGSpot;
                }
            }
        }
        else if (500011 <= c物品ID && c物品ID <= 500013) //升级塔丹
        {
            // 500011 returns gap × r + 0.005, where gap is the stat's max minus its current value
            // and r lies in [0.005, 0.020]. For gap 10 and r 0.01 this gives 0.105. GetR is called
            // again for the returned value, so the tested and returned numbers come from separate
            // draws. The ≤ 0.003 test can only pass when the gap is negative, and then a value in
            // [0.002, 0.006] is used instead.
            if (500011 == c物品ID) //铜塔衣
            {
                float ls_升级值;
                if (c资质oder == 1)
                {
                    if ((ls_py.ZzTr.HpMax - ls_py.ZzTr.Hp) * Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.003f)
                    {
                        ls_升级值 = Utils.GetR(0.002f, 0.006f);
                    }
                    else
                    {
                        ls_升级值 = (float) ((ls_py.ZzTr.HpMax - ls_py.ZzTr.Hp) * Utils.GetR(0.005f, 0.020f) + 0.005f);
                    }

                    return (T) (object) ls_升级值;
                }

                if (c资质oder == 2)
                {
                    if ((ls_py.ZzTr.AtkMax - ls_py.ZzTr.Atk) * Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.003f)
                    {
                        ls_升级值 = Utils.GetR(0.002f, 0.006f);
                    }
                    else
                    {
                        ls_升级值 = (float) ((ls_py.ZzTr.AtkMax - ls_py.ZzTr.Atk) * Utils.GetR(0.005f, 0.020f) + 0.005f);
                    }

                    return (T) (object) ls_升级值;
                }

                if (c资质oder == 3)
                {
                    if ((ls_py.ZzTr.AtkSPMax - ls_py.ZzTr.AtkSP) * Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.003f)
                    {
                        ls_升级值 = Utils.GetR(0.002f, 0.006f);
                    }
                    else
                    {
                        ls_升级值 = (float) ((ls_py.ZzTr.AtkSPMax - ls_py.ZzTr.AtkSP) * Utils.GetR(0.005f, 0.020f) + 0.005f);
                    }

                    return (T) (object) ls_升级值;
                }

                if (c资质oder == 4)
                {
                    if ((ls_py.ZzTr.AtkRGMax - ls_py.ZzTr.AtkRG) * Utils.GetR(0.005f, 0.020f) + 0.005f <= 0.003f)
                    {
                        ls_升级值 = Utils.GetR(0.002f, 0.006f);
                    }
                    else
                    {
                        ls_升级值 = (float) ((ls_py.ZzTr.AtkRGMax - ls_py.ZzTr.AtkRG) * Utils.GetR(0.005f, 0.020f) + 0.005f);
                    }

                    return (T) (object) ls_升级值;
                }
            }
            else if (500012 == c物品ID) //普通塔丹
            {
                // 500012 computes gap × r + 0.009 with r in [0.02, 0.1]; for gap 10 and r 0.05
                // this is 0.509.
                if (c资质oder == 1)
                {
                    return (T) (object) ((ls_py.ZzTr.HpMax - ls_py.ZzTr.Hp) * Utils.GetR(0.02f, 0.1f) + 0.009f);
                }

                if (c资质oder == 2)
                {
                    return (T) (object) ((ls_py.ZzTr.AtkMax - ls_py.ZzTr.Atk) * Utils.GetR(0.02f, 0.1f) + 0.009f);
                }

                if (c资质oder == 3)
                {
                    return (T) (object) ((ls_py.ZzTr.AtkSPMax - ls_py.ZzTr.AtkSP) * Utils.GetR(0.02f, 0.1f) + 0.009f);
                }

                if (c资质oder == 4)
                {
                    return (T) (object) ((ls_py.ZzTr.AtkRGMax - ls_py.ZzTr.AtkRG) * Utils.GetR(0.02f, 0.1f) + 0.009f);
                }
            }
            else if (500013 == c物品ID) //铂金塔丹
            {
                // 500013 computes gap × r − 0.15 with r in [0.3, 0.4]. Gap 10 with r 0.35 gives
                // 3.35. A gap of 0 gives −0.15, so small gaps return negative values.
                if (c资质oder == 1)
                {
                    return (T) (object) ((ls_py.ZzTr.HpMax - ls_py.ZzTr.Hp) * Utils.GetR(0.3f, 0.40f) - 0.15f);
                }

                if (c资质oder == 2)
                {
                    return (T) (object) ((ls_py.ZzTr.AtkMax - ls_py.ZzTr.Atk) * Utils.GetR(0.3f, 0.40f) - 0.15f);
                }

                if (c资质oder == 3)
                {
                    return (T) (object) ((ls_py.ZzTr.AtkSPMax - ls_py.ZzTr.AtkSP) * Utils.GetR(0.3f, 0.40f) - 0.15f);
                }

                if (c资质oder == 4)
                {
                    return (T) (object) ((ls_py.ZzTr.AtkRGMax - ls_py.ZzTr.AtkRG) * Utils.GetR(0.3f, 0.40f) - 0.15f);
                }
            }
        }
        else if (100000 <= c物品ID && c物品ID <= 200000)
        {
            // With a free skill slot, the call returns 666 when the player holds at most two
            // skills or when the probability roll succeeds. Otherwise it returns a slot index from
            // Utils.GetR(0, skills.Count), so callers must tell the value 666 apart from an index.
            if (ls_py.skills.Count < ls_py.SkMaxNum)
            {
                if (ls_py.skills.Count <= 2 || Utils.GetYFbyBl(学习技能某格子时的概率(ls_py.skills.Count, ls_py.skills, c物品ID)))
                {
                    Debug.Log("ls_格子oder = 领悟了!!" + 666);
                    return (T) (object) 666; //学习技能概率
                }
            }

            int ls_格子oder = Utils.GetR(0, ls_py.skills.Count);
            Debug.Log("ls_格子oder = " + ls_格子oder);
            return (T) (object) ls_格子oder;
        }
        else
        {
            // Any ID outside the three handled ranges ends here with a boxed null.
            Debug.LogError("出现异常  1!! 使用了一个道具  c物品ID= " + c物品ID + "  c资质oder=" + c资质oder);
            return (T) (object) null;
        }


        // Reached only from the spot or tower branches when the order is not 1 to 4.
        Debug.LogError("出现异常  2!! 使用了一个道具  c物品ID= " + c物品ID + "  c资质oder=" + c资质oder);
        return (T) (object) null;
    }

    /// <summary>
    /// Returns k^count × y. The defaults are k 0.5 and y 1; a last digit of 3 sets k 0.6 and y 10,
    /// and a last digit of 2 sets k 0.55 and y 4. If the list lacks ID − 90000, k becomes 0.6 and y
    /// is multiplied by 1.5. Example: three skills, last digit 2, with ID − 90000 held gives 0.55³
    /// × 4 ≈ 0.666. If it is not held, the result is 0.6³ × 6 = 1.296, which is above 1.
    /// </summary>
    private float 学习技能某格子时的概率(int c技能个数, List<int> c已有技能, int 技能ID)
    {
        float k = 0.5f;
        float y = 1;
        if (Utils.Get一串6位数的个位数(技能ID) == 3) //SSS
        {
            k = 0.6f;
            y = 10;
        }
        else if (Utils.Get一串6位数的个位数(技能ID) == 2) //SS
        {
            k = 0.55f;
            y = 4;
        }

        if (!c已有技能.Contains((技能ID - 90000))) //匹配没有的高段  1.5倍
        {
            k = 0.6f;
            y *= 1.5f;
        }

        return Mathf.Pow(k, c技能个数) * y;
    }


    /// <summary>
    /// Levels at or below 0, or at 4 and above, return 500011. Otherwise the method picks one of
    /// the 22 base IDs and adds the level, so level 2 with base 100030 gives 100032. The bases
    /// 500010 and 500050 then become 500011–500013 or 500051–500053, the ranges 使用了一个道具 handles.
    /// </summary>
    public int 随机道具(int c物品级别)
    {
        if (c物品级别 <= 0)
        {
            return 500011;
        }

        if (c物品级别 >= 4)
        {
            return 500011;
        }

        List<int> ls_item = new List<int>();
        ls_item.Add(100010);
        ls_item.Add(100030);
        ls_item.Add(100070);
        ls_item.Add(100090);
        ls_item.Add(100110);
        ls_item.Add(100130);
        ls_item.Add(100150);
        ls_item.Add(100170);
        ls_item.Add(100190);
        ls_item.Add(100210);


        ls_item.Add(101000);
        ls_item.Add(101020);
        ls_item.Add(101080);
        ls_item.Add(101100);
        ls_item.Add(101140);
        ls_item.Add(101160);
        ls_item.Add(101180);

        ls_item.Add(102020);
        ls_item.Add(102060);
        ls_item.Add(107100);

        ls_item.Add(500010); //塔丹
        ls_item.Add(500050); //洗点丹

        return ls_item[Utils.GetR(0, ls_item.Count)] + c物品级别;
    }

    public int[] 随机掉落3个物品(int c物品级别)
    {
        // Negative levels and levels of 4 or more both yield three copies of 500011.
        if (c物品级别 <= -1)
        {
            Debug.LogError("返回三个 500011");
            return new int[3] {500011, 500011, 500011};
        }

        if (c物品级别 >= 4)
        {
            Debug.LogError("返回三个 500011");
            return new int[3] {500011, 500011, 500011};
        }

        List<int> ls_item = new List<int>();
        ls_item.Add(100010);
        ls_item.Add(100030);
        ls_item.Add(100070);
        ls_item.Add(100090);
        ls_item.Add(100110);
        ls_item.Add(100130);
        ls_item.Add(100150);
        ls_item.Add(100170);
        ls_item.Add(100190);
        ls_item.Add(100210);

        ls_item.Add(101000);
        ls_item.Add(101080);
        ls_item.Add(101100);
        ls_item.Add(101140);
        ls_item.Add(101160);

        ls_item.Add(102020);

        ls_item.Add(500010); //塔丹
        ls_item.Add(500050); //洗点丹

        // At level 0 each of the three slots is rolled on its own for a tower item. A roll of 0.98
        // or more gives 500013, 0.6 or more gives 500012, and anything lower gives 500011; for
        // example, a roll of 0.7 gives 500012.
        if (c物品级别 == 0)
        {
            int[] Items = new int[] { 1, 1, 1 };
            for (int i = 0; i < 3; i++)
            {
                float ls_bl = Utils.GetR(0, 1f);
                if (ls_bl >= 0.98f)
                {
                    Items[i] = 3;
                }
                else if (ls_bl >= 0.6f)
                {
                    Items[i] = 2;
                }
                else
                {
                    Items[i] = 1;
                }
            }

            Debug.Log("返回三个 1=" + (500010 + Items[0]) + "  2=" + (500010 + Items[1]) + "  3=" + (500010 + Items[2]));

            return new int[3] {500010 + Items[0], 500010 + Items[1], 500010 + Items[2]};
        }
        else
        {
            // Levels 1 to 3 make three independent picks from the 18 bases listed above, so
            // duplicates are possible. Each pick is its base plus the level.
            int a = ls_item[Utils.GetR(0, ls_item.Count)] + c物品级别;
            int b = ls_item[Utils.GetR(0, ls_item.Count)] + c物品级别;
            int c = ls_item[Utils.GetR(0, ls_item.Count)] + c物品级别;
            Debug.Log("返回三个 1=" + a + "  2=" + b + "  3=" + c);
            return new int[3] {a, b, c};
        }
    }
}
