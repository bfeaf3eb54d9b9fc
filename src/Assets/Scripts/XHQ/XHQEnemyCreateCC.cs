/*
 * Spawns enemies. 生产一波敌人 builds one parts array per wave and starts one coroutine per enemy. Each
 * coroutine waits a staggered delay, instantiates the prefab chosen by element 8 at the first path
 * point, registers it in XHQEnemyManage.AllEnemys, aims it at the second path point and builds it
 * with HP derived from the wave and parts. 生产一个特殊敌人 does the same immediately for type-2 enemies,
 * whose HP grows with per-kind counters in DF that XHQEnemy.SetHp also reads. 根据波数返回装备零件编号 maps a
 * wave to the nine-element parts array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameMessage.SendMsgByClient;
using ZendaNix;
using UnityEngine;

public class XHQEnemyCreateCC : MonoBehaviour
{
    public List<GameObject> EnemyObj_list;

    /// <summary>
    /// Set in Awake, so callers need this component to have awoken first.
    /// </summary>
    public static XHQEnemyCreateCC Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Last wave whose HP was logged, so the log line appears once per wave rather than once per
    /// enemy.
    /// </summary>
    int ls_可删除;

    public void 生产一波敌人(int cBoNum)
    {
        Debug.Log("开始  生产一波敌人  ");
        if (DF.XHQ游戏可执行阀 == false)
        {
            return;
        }

        // Set true here and cleared by the coroutine with Oder 9, once its delay has passed.
        XHQEnemyManage.Instance.正在生产小兵中 = true;

        // Every enemy of the wave receives this same array instance, so they share parts, skin and
        // prefab.
        int[] 装备编号串 = 根据波数返回装备零件编号(cBoNum);

        // Speed is 1 plus GetR(0, wave/10), capped at 6. Wave 20 gives 1 plus a draw from GetR(0,
        // 2).
        float 动态移动速度 = 1 + Utils.GetR(0f, cBoNum / 10f);
        if (动态移动速度 >= 6)
        {
            动态移动速度 = 6;
        }

        int 怪物倍数 = 1;
        if (XHQDataInfoManger.Instance.isShow多怪toggle.isOn)
        {
            怪物倍数 = 3;
        }

        for (int i = 0; i < 10 * 怪物倍数; i++)
        {
            StartCoroutine(生产一个敌人(装备编号串, cBoNum, i, 动态移动速度));
        }
    }

    IEnumerator 生产一个敌人(int[] c装备编号串, int cBoNum, int Oder, float cMoveSp)
    {
        if (XHQDataInfoManger.Instance.isShow多怪toggle.isOn)
        {
            // Staggers the spawns. Oder/2 spreads 10 enemies over 0–4.5 s; with the toggle on,
            // Oder/6 spreads 30 enemies over 0–about 4.8 s.
            yield return new WaitForSeconds(Oder / 6f);
        }
        else
        {
            yield return new WaitForSeconds(Oder / 2f);
        }

        // In mode 1, a local wave more than 5 ahead of boNum_yg plus boNum_yg_suiji calls
        // GameManager.FreezeAC(10).
        if (DF.XHQ_1网络_2单机 == 1)
        {
            if (XHQEnemyManage.Instance.boNum > XHQEnemyManage.Instance.boNum_yg + XHQEnemyManage.Instance.boNum_yg_suiji + 5)
            {
                Debug.Log(" .boNum = " + XHQEnemyManage.Instance.boNum + "  yg= " + XHQEnemyManage.Instance.boNum_yg);
                Debug.LogError("外挂处理 = 9 绿圈");
                GameManager.Instance.FreezeAC(10);
            }
        }

        if (Oder == 9)
        {
            XHQEnemyManage.Instance.正在生产小兵中 = false;
        }

        float 是否变大了 = 1;

        // Float and integer division agree only when cBoNum is a multiple of 10: wave 30 gives 3
        // == 3, while wave 35 gives 3.5 vs 3. The Oder 9 enemy of such waves is enlarged, gets 5×
        // HP and half-speed animation.
        if (cBoNum / 10f == cBoNum / 10 && Oder == 9)
        {
            是否变大了 = Utils.GetR(1.3f, 2.2f);
        }

        GameObject 生成对象 = Instantiate(EnemyObj_list[c装备编号串[8]],
            XHQPosManage.Instance.LuJing[0].position,
            Quaternion.identity);

        生成对象.transform.localScale = new Vector3(是否变大了, 是否变大了, 是否变大了);

        生成对象.transform.SetParent(XHQManage.Instance.eff_Enemys__);
        XHQEnemy xHQEnemy = 生成对象.GetComponent<XHQEnemy>();
        XHQEnemyManage.Instance.AllEnemys.Add(xHQEnemy);
        
        XHQDataInfoManger.Instance.ModXHQRankInfo(XHQRankInfotype.Enemy,
            XHQEnemyManage.Instance.AllEnemys.Count);
        
        xHQEnemy.Pos_Next = XHQPosManage.Instance.LuJing[1];

        生成对象.gameObject.name = "Ey_" + cBoNum + "_" + Oder;
        int 倒数第一个数字 = Utils.Get10进制_个位数(cBoNum);
        long hp = 0;
        // This test reads the manager's boNum. Below 200, HP is cBoNum³ × 倒数第一个数字 / 10, then
        // multiplied by x/10+1 for parts 0, 1 and 3–7, truncating after each step; part 2 has no
        // effect. Wave 12 with 倒数第一个数字 2: 1728×2/10 = 345.6 → 345, and a part value of 3 gives
        // 345×1.3 = 448.5 → 448.
        if (XHQEnemyManage.Instance.boNum < 200)
        {
            hp = (long)(cBoNum * cBoNum * cBoNum * 倒数第一个数字 / 10f);
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[0]));
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[1]));
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[3]));
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[4]));
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[5]));
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[6]));
            hp = (long)(hp * 投进去12345返回一个1点几的小数(c装备编号串[7]));
        }
        else
        {
            // From wave 200 on, HP is a flat 20,000,000.
            hp = 2 * 1000 * 1000 * 10;
        }

        // The boss ×5 takes precedence over the toggle's ×3. The toggle's +50×wave and extra speed
        // below still apply to bosses.
        if (cBoNum / 10f == cBoNum / 10 && Oder == 9)
        {
            hp *= 5;
        }
        else if (XHQDataInfoManger.Instance.isShow多怪toggle.isOn)
        {
            hp *= 3;
        }


        if (XHQDataInfoManger.Instance.isShow多怪toggle.isOn)
        {
            hp += 50 * cBoNum;
            cMoveSp += Utils.GetR(1f, 2f);
        }

        // The stored value adds 40, while 建造本小兵 itself adds 1.
        DF.XHQ_当前波_怪物血量 = hp + 40;
        if (ls_可删除 != cBoNum)
        {
            ls_可删除 = cBoNum;
            // Wave 10 logs 100/10 + 20 = 30.
            Debug.Log("第" + cBoNum + "波_变化HP = " + DF.XHQ_当前波_怪物血量 + " 掉落金币="
                      + (cBoNum * cBoNum / 10 + cBoNum * 2));
        }

        xHQEnemy.建造本小兵(c装备编号串, 0, hp, cMoveSp);

        Animator animator_weapon = xHQEnemy.transform.transform.GetComponent<Animator>();
        if (animator_weapon)
        {
            animator_weapon.SetBool("run", true);
        }

        // Halves the boss's animation playback speed, not its MoveSp.
        if (cBoNum / 10f == cBoNum / 10 && Oder == 9)
        {
            animator_weapon.speed *= 0.5f;
        }
    }

    /// <summary>
    /// Spawns immediately, without a coroutine delay. cType 1 uses prefab 3; any other value uses
    /// prefab 2.
    /// </summary>
    public void 生产一个特殊敌人(int[] c装备编号串, int cType, float cMoveSp)
    {
        if (DF.XHQ游戏可执行阀 == false)
        {
            return;
        }

        if (DF.XHQ_1网络_2单机 == 1)
        {
            if (XHQEnemyManage.Instance.boNum > XHQEnemyManage.Instance.boNum_yg + XHQEnemyManage.Instance.boNum_yg_suiji + 5)
            {
                Debug.LogError("外挂处理 = 9 绿圈");
                GameManager.Instance.FreezeAC(10);
            }
        }

        float 是否变大了 = 1;

        int 是特殊怪物编号 = 2;

        if (cType == 1)
        {
            是特殊怪物编号 = 3;
        }
        else if (cType == 2)
        {
            是特殊怪物编号 = 2;
        }

        GameObject 生成对象 = Instantiate(EnemyObj_list[是特殊怪物编号],
            XHQPosManage.Instance.LuJing[0].position,
            Quaternion.identity);

        生成对象.transform.localScale = new Vector3(是否变大了, 是否变大了, 是否变大了);

        生成对象.transform.SetParent(XHQManage.Instance.eff_Enemys__);
        XHQEnemy xHQEnemy = 生成对象.GetComponent<XHQEnemy>();
        XHQEnemyManage.Instance.AllEnemys.Add(xHQEnemy);
        
        XHQDataInfoManger.Instance.ModXHQRankInfo(XHQRankInfotype.Enemy,
            XHQEnemyManage.Instance.AllEnemys.Count);
        xHQEnemy.Pos_Next = XHQPosManage.Instance.LuJing[1];


        // Counters are incremented before HP is set, so the first type-1 enemy has 10,000 HP and
        // the third has 30,000. Type 2 starts at 100,000. Other cType values keep 10,000 and leave
        // both counters unchanged.
        long hp = 10000;

        if (cType == 1)
        {
            DF.金币怪次数++;
            生成对象.gameObject.name = "Ey_金币怪_" + DF.金币怪次数 + "_";
            hp = 10000 * DF.金币怪次数;
        }
        else if (cType == 2)
        {
            DF.技能怪次数++;
            生成对象.gameObject.name = "Ey_技能怪_" + DF.技能怪次数 + "_";
            hp = 10000 * 10 * DF.技能怪次数;
        }

        // Enemy type 2 makes 建造本小兵 skip parts and store cType as 特殊敌人类型ID, which selects the
        // damage formula in XHQEnemy.SetHp.
        xHQEnemy.建造本小兵(new[] { cType }, 2, hp, cMoveSp);

        Animator animator_weapon = xHQEnemy.transform.transform.GetComponent<Animator>();
        if (animator_weapon)
        {
            animator_weapon.SetBool("run", true);
        }
    }

    int[] 根据波数返回装备零件编号(int c波数)
    {
        int[] 装备编号剧 = { 0, 0, 1, 1, 0, 1, 1, 0, 0 };
        装备编号剧[2] = Utils.GetR(1, 4);
        装备编号剧[3] = Utils.GetR(1, 5);
        装备编号剧[4] = Utils.GetR(0, 2); //补丁
        装备编号剧[5] = Utils.GetR(1, 5);
        装备编号剧[6] = Utils.GetR(1, 3);

        int 皮肤 = 0;
        // Each full 100 above 100 is removed and advances the skin, which is capped at 8. Wave 250
        // becomes 50 with skin 2. Wave 300 becomes 100, also with skin 2, because exactly 100
        // stops the loop.
        for (int i = 0; i < 100; i++)
        {
            if (c波数 <= 100)
            {
                break;
            }
            else
            {
                c波数 -= 100;
                皮肤++;
            }
        }

        Debug.Log("c波数= " + c波数);
        if (皮肤 >= 8)
        {
            皮肤 = 8;
        }

        装备编号剧[7] = 皮肤; //皮肤色库


        // The ranges use the reduced wave, so the pattern repeats every 100 waves. Below 5,
        // elements 0, 1 and 8 keep their defaults. From 65 on, element 8 is 1, which the spawner
        // also uses as the prefab index.
        if (c波数 >= 5)
        {
            if (c波数 < 10)
            {
                装备编号剧[0] = 1;
            }
            else if (c波数 < 15)
            {
                装备编号剧[1] = 1;
            }
            else if (c波数 < 20)
            {
                装备编号剧[0] = 2;
            }
            else if (c波数 < 25)
            {
                装备编号剧[0] = 3;
                装备编号剧[1] = 2;
            }
            else if (c波数 < 30)
            {
                装备编号剧[0] = 5;
                装备编号剧[1] = 3;
            }
            else if (c波数 < 35)
            {
                装备编号剧[0] = 7;
                装备编号剧[1] = 4;
            }
            else if (c波数 < 40)
            {
                装备编号剧[0] = 4;
            }
            else if (c波数 < 45)
            {
                装备编号剧[0] = 6;
            }
            else if (c波数 < 50)
            {
                装备编号剧[0] = 8;
            }
            else if (c波数 < 55)
            {
                装备编号剧[1] = 5;
            }
            else if (c波数 < 60)
            {
                装备编号剧[1] = 6;
            }
            else if (c波数 < 65)
            {
                装备编号剧[1] = 7;
            }
            else if (c波数 < 70)
            {
                装备编号剧[1] = 8;
                装备编号剧[8] = 1; //设置骑兵
            }
            else if (c波数 < 90)
            {
                //后半段随机
                装备编号剧[0] = Utils.GetR(0, 8);
                装备编号剧[1] = Utils.GetR(0, 8);
                装备编号剧[8] = 1; //设置骑兵
            }
            else if (c波数 < 100)
            {
                //后半段随机
                装备编号剧[0] = Utils.GetR(0, 8);
                装备编号剧[1] = Utils.GetR(0, 8);
                装备编号剧[8] = 1; //设置骑兵
            }
            else
            {
                装备编号剧[8] = 1; //设置骑兵
            }
        }


        // Runs after the wave ranges, so it overrides the earlier draws for elements 3 and 5.
        if (装备编号剧[1] >= 5)
        {
            //狙击兵必须带盾牌
            装备编号剧[5] = 5;
            装备编号剧[3] = Utils.GetR(5, 8);
        }


        return 装备编号剧;
    }

    /// <summary>
    /// Maps a part index to an HP multiplier: 0 gives 1.0, 3 gives 1.3 and 8 gives 1.8.
    /// </summary>
    float 投进去12345返回一个1点几的小数(int cInt)
    {
        return cInt / 10f + 1;
    }
}
