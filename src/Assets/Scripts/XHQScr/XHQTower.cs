/*
 * A tower component that, on a throttled Update, finds enemies in range and attacks them in one of
 * four ways chosen by TrType: 0 damages every enemy in range, 1 hits one target or every enemy, 2
 * fires delayed arrows, and 3 fires a splash cannon. Start fills playerDataXhq with base and cap
 * values, taken from DF.playerData when DF.XHQ_1网络_2单机 is 1 and from fixed numbers otherwise.
 * pDtXhq is then derived from playerDataXhq by GameData.LoadingPDtXhq_ByTCP, and Update reads
 * range and attack speed from pDtXhq. Clicking the tower shows a range circle for a timed window
 * and fills SampleTownInfoPanel with its stats and damage ranks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ATM;
using ZendaNix;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public class XHQTower : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Backing field for the PlayerDataXhq property. 补丁赋值 and OnPointerClick use this field
    /// directly, so they do not trigger the setter's recalculation.
    /// </summary>
    PlayerDataXhq playerDataXhq = new PlayerDataXhq();

    // 召唤更改器
    public PlayerDataXhq PlayerDataXhq
    {
        get { return playerDataXhq; }
        set
        {
            // pDtXhq is recalculated only when the new value compares unequal to the current one,
            // so assigning the same object again does not refresh the derived stats.
            if (value != playerDataXhq)
            {
                Debug.Log("!??!?!?ccccc");
                playerDataXhq = value;
                // 召唤属性改动记录
                UpdatePDT();
            }

            playerDataXhq = value;
        }
    }

    /// <summary>
    /// Total and per-round damage. OnPointerClick reads them to rank this tower among
    /// XHQManage.Instance.towers and to print damage; this file never changes them.
    /// </summary>
    public long atkData;
    public long atkData_回合;
    public int 已杀怪数量;


    public DefaultPlayerDataXhq pDtXhq = new DefaultPlayerDataXhq();

    //--------------------
    public bool XHQ范围阀;


    //--------------------
    private int ls大炮应该打的id;
    /// <summary>
    /// Index into the arrow tower's in-range list, kept between calls. It is refreshed only when
    /// the one-second search gate opens, so it can point past a list that has since shrunk, which
    /// the check before firing catches.
    /// </summary>
    private int ls准备打的id;

    //------------------
    public int trOder;
    public int TrType; //塔类型

    public GameObject eff_Sun_Atk;
    public GameObject eff_center;
    public GameObject 魔法塔头部;
    public GameObject eff_魔法塔_atk;
    public GameObject eff_魔法塔_hit;
    GameObject eff_jian__;
    public GameObject eff_jian_出生特效位置;

    public Transform 大炮头部;

    /// <summary>
    /// Splash radius in world units used when dealing cannon damage. When the cannon chooses a
    /// target, this radius is first scaled by DataTrAttRG / 1000.
    /// </summary>
    private float 大炮_BombRG = 1.2f;
    public GameObject eff_大炮hit;
    int 弓箭oder;

    public GameObject eff_RG圈;


    /// <summary>
    /// Seeds playerDataXhq and then derives pDtXhq from it. Start runs this, so the tower has stats
    /// before Update fires.
    /// </summary>
    void 补丁赋值()
    {
        Debug.Log("补丁赋值");
        if (DF.XHQ_1网络_2单机 == 1)
        {
            playerDataXhq.PH = DF.playerData.PH[TrType];
            playerDataXhq.ZzTr.Hp = DF.playerData.ZzTrList[TrType].HpMax;
            playerDataXhq.ZzTr.HpMax = DF.playerData.ZzTrList[TrType].HpMax;
            playerDataXhq.ZzTr.Atk = DF.playerData.ZzTrList[TrType].AtkMax;
            playerDataXhq.ZzTr.AtkMax = DF.playerData.ZzTrList[TrType].AtkMax;
            playerDataXhq.ZzTr.AtkSP = DF.playerData.ZzTrList[TrType].AtkSPMax;
            playerDataXhq.ZzTr.AtkSPMax = DF.playerData.ZzTrList[TrType].AtkSPMax;
            playerDataXhq.ZzTr.AtkRG = DF.playerData.ZzTrList[TrType].AtkRGMax;
            playerDataXhq.ZzTr.AtkRGMax = DF.playerData.ZzTrList[TrType].AtkRGMax;
            playerDataXhq.SkMaxNum = DF.playerData.SkMaxNum[TrType];

            // Each _yg value is the base value plus 999 and serves as a ceiling. In the offline
            // branch, a base of 3 gives 1002 and a PH of 0.8 gives 999.8.
            playerDataXhq.PH_yg = DF.playerData.PH[TrType] + 999f;
            playerDataXhq.ZzTr_yg.Hp = DF.playerData.ZzTrList[TrType].HpMax + 999;
            playerDataXhq.ZzTr_yg.HpMax = DF.playerData.ZzTrList[TrType].HpMax + 999;
            playerDataXhq.ZzTr_yg.Atk = DF.playerData.ZzTrList[TrType].AtkMax + 999;
            playerDataXhq.ZzTr_yg.AtkMax = DF.playerData.ZzTrList[TrType].AtkMax + 999;
            playerDataXhq.ZzTr_yg.AtkSP = DF.playerData.ZzTrList[TrType].AtkSPMax + 999;
            playerDataXhq.ZzTr_yg.AtkSPMax = DF.playerData.ZzTrList[TrType].AtkSPMax + 999;
            playerDataXhq.ZzTr_yg.AtkRG = DF.playerData.ZzTrList[TrType].AtkRGMax + 999;
            playerDataXhq.ZzTr_yg.AtkRGMax = DF.playerData.ZzTrList[TrType].AtkRGMax + 999;

            playerDataXhq.HpSpot = 0;
            playerDataXhq.AttSpot = 0;
            playerDataXhq.AttSPSpot = 0;
            playerDataXhq.AttRGSpot = 0;

            playerDataXhq.HpSpot_yg = 999;
            playerDataXhq.AttSpot_yg = 999;
            playerDataXhq.AttSPSpot_yg = 999;
            playerDataXhq.AttRGSpot_yg = 999;

            playerDataXhq.Lever = 1;
            playerDataXhq.SpotSurplus = 10;
            playerDataXhq.variation = DF.playerData.isvariation[TrType];
        }
        else
        {
            // The offline branch uses fixed starting values instead of DF.playerData, because
            // DF.playerData is read only when DF.XHQ_1网络_2单机 is 1.
            playerDataXhq.PH = 0.8f;
            playerDataXhq.PH_yg = 999.8f;
            playerDataXhq.Lever = 1;
            playerDataXhq.skills = new List<int>();
            playerDataXhq.ZzTr = new ZzTr
            {
                Hp = 3, HpMax = 3,
                Atk = 3, AtkMax = 3,
                AtkSP = 3, AtkSPMax = 3, 
                AtkRG = 3, AtkRGMax = 3
            };
            playerDataXhq.ZzTr_yg = new ZzTr
            {
                Hp = 1002, HpMax = 1002,
                Atk = 1002, AtkMax = 1002,
                AtkSP = 1002, AtkSPMax = 1002,
                AtkRG = 1002, AtkRGMax = 1002
            };

            playerDataXhq.Lever = 1;
            playerDataXhq.SpotSurplus = 10;
            playerDataXhq.HpSpot = 0;
            playerDataXhq.AttSpot = 0;
            playerDataXhq.AttSPSpot = 0;
            playerDataXhq.AttRGSpot = 0;

            playerDataXhq.HpSpot_yg = 999;
            playerDataXhq.AttSpot_yg = 999;
            playerDataXhq.AttSPSpot_yg = 999;
            playerDataXhq.AttRGSpot_yg = 999;

            playerDataXhq.SkMaxNum = 10;

            playerDataXhq.HpCur = 999;
            playerDataXhq.variation = 2;
        }

        // This must run after every field above is set, because the derived stats are computed
        // from the finished playerDataXhq.
        pDtXhq = GameData.LoadingPDtXhq_ByTCP(playerDataXhq, TrType);
    }


    void Start()
    {
        if (TrType == 2)
        {
            // The lookup happens only for the arrow tower, because only that branch parents its
            // arrow effects to eff_jian__.
            eff_jian__ = GameObject.Find("eff_jian__");
        }


        补丁赋值();
    }
    // 定义时间间隔，类似于 `SendInterval` 函数
    private int nextSendTickCount = Environment.TickCount;
    /// <summary>
    /// Update works at most once per 100 ms of Environment.TickCount. The next tick is set only at
    /// the end of a full pass, so early returns let the following frame try again.
    /// </summary>
    private const int timeSpanMs = 100;  // 间隔为 100ms

    void Update()
    {
        // 检查是否该执行任务
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;  // 如果还没到时间，跳过执行
        }

        if (!DF.XHQ游戏可执行阀)
        {
            return;
        }

        if (XHQ范围阀)
        {
            // The range circle stays open until this per-type timer runs out, and the global
            // DF.XHQ范围阀 flag must also be true for it to show.
            if (Utils.GetTimeDicByKey("记录循环圈范围阀门的倒计时" + TrType, 5) <= 0)
            {
                XHQ范围阀 = false;
            }
        }

        if (XHQ范围阀 && DF.XHQ范围阀)
        {
            eff_RG圈.SetActive(true);
            // The circle is scaled uniformly to the attack range, so a DataTrAttRG of 4 gives a
            // scale of (4, 4, 4).
            eff_RG圈.transform.localScale = new Vector3(pDtXhq.DataTrAttRG, pDtXhq.DataTrAttRG, pDtXhq.DataTrAttRG);
        }
        else
        {
            eff_RG圈.SetActive(false);
        }

        // The attack cooldown is 0.999 / DataTrAttSP seconds, keyed by trOder. For example, a
        // DataTrAttSP of 2 gives about 0.5 s between attacks.
        if (Utils.GetTimeDicByKey("TowerCC_CD" + trOder, 0.999f / pDtXhq.DataTrAttSP) > 0)
        {
            return;
        }

        List<XHQEnemy> clsAbleAtkEnemy_list = XHQEnemyManage.Instance.GetAbleAttRGEys(transform, pDtXhq.DataTrAttRG);
        UpdateTrAtt(clsAbleAtkEnemy_list);

        // 更新下次执行的时间
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    // 防御塔点击
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("OnPointerClick");
        // Both flags are needed: the tower's own flag starts its timed window, and the DF flag
        // gates the circle in Update.
        XHQ范围阀 = true;
        DF.XHQ范围阀 = true;

        // pDtXhq is refreshed before the panel is filled, so the displayed stats match the current
        // playerDataXhq.
        pDtXhq = GameData.LoadingPDtXhq_ByTCP(playerDataXhq, TrType);
        SampleTownInfoPanel.Instance.UpdatePanelInfoData(playerDataXhq, TrType, trOder - 1, transform.localPosition, this);
        SampleTownInfoPanel.Instance.hpMaxText.text = "" + playerDataXhq.HpSpot;
        SampleTownInfoPanel.Instance.attooText.text = "" + playerDataXhq.AttSpot;
        SampleTownInfoPanel.Instance.attSpText.text = "" + playerDataXhq.AttSPSpot;
        SampleTownInfoPanel.Instance.attRgText.text = "" + playerDataXhq.AttRGSpot;

        // The comparator swaps a and b, which sorts the shared tower list by round damage in
        // descending order. Index + 1 is therefore the rank; the highest damage gives rank 1. This
        // reorders XHQManage.Instance.towers in place.
        XHQManage.Instance.towers.Sort(delegate(XHQTower b, XHQTower a) { return a.atkData_回合.CompareTo(b.atkData_回合); });
        int ls_rank = XHQManage.Instance.towers.IndexOf(this) + 1;

        // The rank's colour code comes from a helper applied to the rank number and is wrapped in
        // rich-text color tags.
        string str排名 = "-><color=#" + Utils.根据数字1234分出颜色区分_前5有效(ls_rank) + "> " + ls_rank + " </color>";
        SampleTownInfoPanel.Instance.回合排名.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(712) + ":" + str排名 + "名";


        // The second sort reorders the same shared list again, this time by total damage, so the
        // list is left in that order.
        XHQManage.Instance.towers.Sort(delegate(XHQTower b, XHQTower a) { return a.atkData.CompareTo(b.atkData); });
        ls_rank = XHQManage.Instance.towers.IndexOf(this) + 1;
        str排名 = "-><color=#" + Utils.根据数字1234分出颜色区分_前5有效(ls_rank) + "> " + ls_rank + " </color>";
        SampleTownInfoPanel.Instance.总排名.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(713) + ":" + str排名 + "名";


        SampleTownInfoPanel.Instance.回合伤害.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(714) + ":" + Utils.将数字转化kmb进(atkData_回合);
        SampleTownInfoPanel.Instance.总伤害.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(715) + ":" + Utils.将数字转化kmb进(atkData);
    }

    // 召唤属性改动记录
    public void UpdatePDT()
    {
        pDtXhq = GameData.LoadingPDtXhq_ByTCP(playerDataXhq, TrType);
    }

    // 更新攻击行为
    private void UpdateTrAtt(List<XHQEnemy> clsAbleAtkEnemy_list)
    {
        // An empty in-range list means no attack, sound or effect happens this pass.
        if (clsAbleAtkEnemy_list.Count <= 0)
        {
            return;
        }

        // The split count comes from the skill list. Above 1 it turns the magic tower into a hit
        // on every enemy and the arrow tower into 5 to 7 arrows per shot.
        int ls分裂箭 = GameData.XHQ_分裂箭_业务逻辑(pDtXhq.Sklist);
        if (TrType == 0) //太阳塔
        {
            if (DF.XHQ特效阀)
            {
                AudioManager.Instance.PlayAudioEffect("TrSunHit", 0.3f);
                var clsEffAtk = Instantiate(eff_Sun_Atk, transform);
                clsEffAtk.transform.localScale = new Vector3(pDtXhq.DataTrAttRG, pDtXhq.DataTrAttRG, pDtXhq.DataTrAttRG);
            }

            // The sun tower damages every enemy in range with a single call each.
            for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
            {
                clsAbleAtkEnemy_list[i].SetHp(this);
            }
        }
        else if (TrType == 1) //魔法塔
        {
            if (DF.XHQ特效阀)
            {
                AudioManager.Instance.PlayAudioEffect("TrManaHit", 0.15f);
                var clsEffAtk = Instantiate(eff_魔法塔_atk, 魔法塔头部.transform);
            }

            // With a split count above 1, the magic tower hits every enemy in AllEnemys, not only
            // those in range. The extra argument is (int)(count * 0.15) + 1, so 20 enemies give 4.
            if (ls分裂箭 > 1)
            {
                for (int i = 0; i < XHQEnemyManage.Instance.AllEnemys.Count; i++)
                {
                    if (DF.XHQ特效阀)
                    {
                        GameObject eff_hitmul = Instantiate(eff_魔法塔_hit);
                        eff_hitmul.transform.position = new Vector3(XHQEnemyManage.Instance.AllEnemys[i].transform.position.x, 0.5f, XHQEnemyManage.Instance.AllEnemys[i].transform.position.z);
                    }

                    XHQEnemyManage.Instance.AllEnemys[i].SetHp(this, (int)(XHQEnemyManage.Instance.AllEnemys.Count * 0.15f) + 1);
                }
            }
            else if (ls分裂箭 == 1)
            {
                if (Utils.GetTimeDicByKey("Tr魔法塔排序cd" + gameObject.name + trOder, 2) < 0)
                {
                    // Because the comparator takes (b, a), the sort is by distance in descending
                    // order, which puts the farthest enemy at index 0. The sort runs only when the
                    // two-second gate opens; otherwise index 0 follows the order from
                    // GetAbleAttRGEys.
                    clsAbleAtkEnemy_list.Sort(delegate(XHQEnemy b, XHQEnemy a)
                        {
                            return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position));
                        }
                    );
                }

                if (DF.XHQ特效阀)
                {
                    GameObject eff_hit = Instantiate(eff_魔法塔_hit);
                    eff_hit.transform.position = new Vector3(clsAbleAtkEnemy_list[0].transform.position.x, 0.5f, +clsAbleAtkEnemy_list[0].transform.position.z);
                }

                clsAbleAtkEnemy_list[0].SetHp(this);
            }
        }
        else if (TrType == 2) //弓箭塔
        {
            if (DF.XHQ特效阀)
            {
                AudioManager.Instance.PlayAudioEffect("TrArrowHit", 0.2f, 2f);
            }


            // This is the number of arrow volleys for this shot, based on attack speed and capped
            // at the enemy count.
            int ls_平均射箭数 = 根据攻速_敌人数分析出能射出多少箭(pDtXhq.DataTrAttSP, clsAbleAtkEnemy_list.Count);


            if (Utils.GetTimeDicByKey("Tr半藏_寻找目标cd" + gameObject.name + trOder, 1f) < 0)
            {
                // The tower picks the first enemy whose 特殊敌人类型ID is 1 or 2. If none matches, it
                // falls back to index 0.
                for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
                {
                    if (clsAbleAtkEnemy_list[i].特殊敌人类型ID == 1 || clsAbleAtkEnemy_list[i].特殊敌人类型ID == 2)
                    {
                        ls准备打的id = i;
                        break;
                    }

                    if (i == clsAbleAtkEnemy_list.Count - 1)
                    {
                        ls准备打的id = 0;
                        break;
                    }
                }
            }

            if (clsAbleAtkEnemy_list.Count <= ls准备打的id)
            {
                return;
            }

            GameObject[] eff_atkMul = new GameObject[ls_平均射箭数];
            for (int i = 0; i < ls_平均射箭数; i++)
            {
                // When the split count is above 1, it is replaced by a count that depends on game
                // speed: at least 5 gives 7, at least 3 gives 6, and anything lower gives 5. The
                // total number of arrows is the volley count times this number.
                if (ls分裂箭 > 1)
                {
                    if (DF.XHQ游戏速度 >= 5)
                    {
                        ls分裂箭 = 7;
                    }
                    else if (DF.XHQ游戏速度 >= 3)
                    {
                        ls分裂箭 = 6;
                    }
                    else
                    {
                        ls分裂箭 = 5;
                    }
                }


                for (int j = 0; j < ls分裂箭; j++) //分裂个数
                {
                    // Every arrow loads and instantiates the prefab, and eff_atkMul[i] is
                    // overwritten on each pass of j.
                    eff_atkMul[i] = Instantiate(Resources.Load<GameObject>("Prefabs/eff_jian_XHQ"));
                    if (eff_atkMul[i] != null)
                    {
                        int i_rd = 0;


                        // At game speed 3 or more, with no priority target (index 0), each arrow
                        // picks a random enemy from the list instead.
                        if (DF.XHQ游戏速度 >= 3 && ls准备打的id == 0)
                        {
                            i_rd = Utils.GetR(0, clsAbleAtkEnemy_list.Count);
                        }
                        else
                        {
                            i_rd = ls准备打的id;
                        }

                        if (DF.XHQ特效阀)
                        {
                            // The visual arrow only gets its landing point when effects are on.
                            // Damage does not depend on it, because the coroutine below deals the
                            // damage.
                            eff_atkMul[i].transform.SetParent(eff_jian__.transform);
                            eff_atkMul[i].transform.position = eff_jian_出生特效位置.transform.position;
                            ScrEff_paowuxian_TongYong ls_tong = eff_atkMul[i].GetComponent<ScrEff_paowuxian_TongYong>();
                            ls_tong.设置落脚点坐标(clsAbleAtkEnemy_list[i_rd].transform.position);
                            弓箭oder++;
                            ls_tong.oder = 弓箭oder;
                        }


                        // Damage is delayed to roughly match the arrow's flight time.
                        StartCoroutine(弓箭延迟伤害(clsAbleAtkEnemy_list[i_rd]));
                    }
                }
            }
        }
        else if (TrType == 3) //排炮塔
        {
            bool jg = false;
            if (Utils.GetTimeDicByKey("Tr排炮塔_排序cd" + gameObject.name + trOder, 2) < 0)
            {
                // Sorts by distance in ascending order, so the nearest candidates come first, and
                // then picks the most crowded one. Both steps run only when the two-second gate
                // opens.
                clsAbleAtkEnemy_list.Sort(delegate(XHQEnemy a, XHQEnemy b) { return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position)); });

                ls大炮应该打的id = 找出最扎堆的可攻击敌人Id(clsAbleAtkEnemy_list, XHQEnemyManage.Instance.AllEnemys, 大炮_BombRG * (pDtXhq.DataTrAttRG / 1000f));
                jg = true;
            }

            // This guards against a kept index that is now past the end of a shorter list.
            if (clsAbleAtkEnemy_list.Count <= ls大炮应该打的id)
            {
                return;
            }

            大炮头部.LookAt(clsAbleAtkEnemy_list[ls大炮应该打的id].transform.position);

            if (DF.XHQ特效阀)
            {
                AudioManager.Instance.PlayAudioEffect("TrCannonHit", 0.4f);
                var eff_boom = Instantiate(eff_大炮hit);
                eff_boom.transform.SetPositionAndRotation(new Vector3(clsAbleAtkEnemy_list[ls大炮应该打的id].transform.position.x, 0, clsAbleAtkEnemy_list[ls大炮应该打的id].transform.position.z), Quaternion.Euler(0f, 0f, 0f));
            }

            int gunEnemyData2 = 0;

            // Counts how many enemies in AllEnemys lie within 1.2 units of the target, including
            // the target itself.
            for (int i = XHQEnemyManage.Instance.AllEnemys.Count - 1; i >= 0; i--)
            {
                if (Vector3.Distance(clsAbleAtkEnemy_list[ls大炮应该打的id].transform.position, XHQEnemyManage.Instance.AllEnemys[i].transform.position) <= 大炮_BombRG)
                {
                    gunEnemyData2++;
                }
            }

            if (jg)
            {
                Debug.Log("大炮即将攻击的敌人的数量 = " + gunEnemyData2);
            }

            // The count is at least 1, so the damage argument below is never 0.
            if (gunEnemyData2 <= 1)
            {
                gunEnemyData2 = 1;
            }


            for (int i = (XHQEnemyManage.Instance.AllEnemys.Count) - 1; i >= 0; i--)
            {
                if (Vector3.Distance(clsAbleAtkEnemy_list[ls大炮应该打的id].transform.position, XHQEnemyManage.Instance.AllEnemys[i].transform.position) <= 大炮_BombRG)
                {
                    // Every enemy in the blast receives count * 5 as its extra argument, so a
                    // blast covering 3 enemies passes 15.
                    XHQEnemyManage.Instance.AllEnemys[i].SetHp(this, gunEnemyData2 * 5);
                }
            }
        }
    }

    private IEnumerator 弓箭延迟伤害(XHQEnemy ls_xhqEy)
    {
        // The wait is random, between 0.35 s and 0.45 s.
        yield return new WaitForSeconds(Utils.GetR(0.35f, 0.45f));
        // The Unity object check skips damage if the enemy has been destroyed during the wait.
        if (ls_xhqEy)
        {
            ls_xhqEy.SetHp(this);
        }
    }

    /// <summary>
    /// 根据攻速和敌人的数分析出 能射出多少箭
    /// </summary>
    /// <param name="cSP"></param>
    /// <param name="cEnemy数"></param>
    /// <returns></returns>
    private int 根据攻速_敌人数分析出能射出多少箭(float cSP, int cEnemy数)
    {
        int ls_enemy数 = cEnemy数;
        // Arrows = cSP / (10 + cSP / 6), truncated. A cSP of 30 gives 30 / 15 = 2. The result
        // stays below 6 for any positive speed, so it is at most 5 before the caps below.
        int ls_分析的箭数 = (int)(cSP / (10f + cSP / 6f));
        if (ls_分析的箭数 >= ls_enemy数)
        {
            ls_分析的箭数 = ls_enemy数;
        }

        // Even a very low attack speed fires one arrow.
        if (ls_分析的箭数 <= 0)
        {
            ls_分析的箭数 = 1;
        }

        return ls_分析的箭数;
    }

    /// <summary>
    /// 找出最扎堆的可攻击敌人Id
    /// </summary>
    /// <param name="clsAbleAtkEnemy_list"></param>
    /// <param name="cAllEnemys"></param>
    /// <param name="cBombRG"></param>
    /// <returns></returns>
    private int 找出最扎堆的可攻击敌人Id(List<XHQEnemy> clsAbleAtkEnemy_list, List<XHQEnemy> cAllEnemys, float cBombRG)
    {
        // For each candidate in range, counts how many enemies in all of AllEnemys lie within
        // cBombRG of it, including the candidate itself. The index of the largest count becomes
        // the target.
        int[] ls_BombEnemy数 = new int[clsAbleAtkEnemy_list.Count];
        for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
        {
            for (int j = 0; j < cAllEnemys.Count; j++)
            {
                if (Vector3.Distance(cAllEnemys[j].transform.position, clsAbleAtkEnemy_list[i].transform.position) <= cBombRG)
                {
                    ls_BombEnemy数[i]++;
                }
            }
        }

        int ls_return = Utils.GetMaxID(ls_BombEnemy数);
        return ls_return;
    }
}
