/*
 * Drives one enemy unit. 建造本小兵 sets its HP, speed and visible parts. FixedUpdate walks it toward
 * Pos_Next on each physics step, and Update swaps Pos_Next for the next waypoint from XHQPosManage
 * when the unit gets close. SetHp is the damage entry point and is called with the attacking
 * XHQTower. It scales the tower's damage by wave, enemy type and tower type, subtracts it, and
 * updates the HP bar and floating text. On death it credits the tower's player data and hands the
 * enemy to XHQEnemyManage.请求死亡. The spawner assigns Pos_Next before calling 建造本小兵, which turns the
 * unit to face it.
 */
using System;
using System.Collections.Generic;
using GameMessage.SendMsgByClient;
using ZendaNix;
using UnityEngine;

public class XHQEnemy : MonoBehaviour
{
    public bool 是否被寒冰过;
    private long HpCur = 10;
    private long HpMax = 10;
    /// <summary>
    /// Every SetHp call reassigns this on all of its branches before it is used, so the initial
    /// value never reaches damage.
    /// </summary>
    private double 承受伤百分比 = 0.99f;
    public float MoveSp = 6;

    public int 敌人类型ID;
    public int 特殊敌人类型ID;
    public Transform Pos_Next;
    private Transform Pos_Lest;
    public Texture2D[] Textures;

    public Transform HpGroup_;
    public Transform Hp_;

    private Animator EnemyAnimator;

    [SerializeField] List<GameObject> 左手 = new List<GameObject>();
    [SerializeField] List<GameObject> 右手 = new List<GameObject>();
    [SerializeField] List<GameObject> 头甲 = new List<GameObject>();
    [SerializeField] List<GameObject> 肩甲 = new List<GameObject>();
    [SerializeField] List<GameObject> 胸甲 = new List<GameObject>();
    [SerializeField] List<GameObject> 手臂 = new List<GameObject>();
    [SerializeField] List<GameObject> 腿甲 = new List<GameObject>();
    [SerializeField] List<GameObject> 背着 = new List<GameObject>();
    [SerializeField] List<GameObject> 抱着 = new List<GameObject>();
    public List<int> 中毒层数组 = new List<int>();

    /// <summary>
    /// Stays -1 until 建造本小兵 copies element 8 of the parts array, which it does only for non-type-2
    /// enemies. Type-2 enemies keep -1, so neither cavalry branch in SetHp (tower type 0 or type 1)
    /// applies to them.
    /// </summary>
    private int 是骑兵 = -1;

    private int[] 组合兵零件_z = { 0, 0, 1, 0, 1, 1, 1, 0, 0 };

    private void Awake()
    {
        EnemyAnimator = transform.GetComponent<Animator>();
    }

    /// <summary>
    /// Update does its work at most once per this many milliseconds of Environment.TickCount. SetHp
    /// also reuses this constant as its wave threshold of 50.
    /// </summary>
    private const int timeSpanMs = 50;
    private int nextSendTickCount = Environment.TickCount;

    void Update()
    {
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }

        // When the run flag is off, the unit deactivates itself, but the rest of this pass still
        // runs.
        if (!DF.XHQ游戏可执行阀)
        {
            gameObject.SetActive(false);
        }

        // 0.2 units is the arrival radius. Inside it, the unit takes the waypoint after the
        // current one and turns to face it.
        if (Vector3.Distance(transform.position, Pos_Next.position) <= 0.2f)
        {
            Pos_Next = XHQPosManage.Instance.获得一个下面要去的点(Pos_Next);
            transform.LookAt(Pos_Next);
        }


        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    void Invoke请求死亡屌用()
    {
        XHQEnemyManage.Instance.请求死亡(this);
    }

    void FixedUpdate()
    {
        // Moves MoveSp units per second toward Pos_Next. Inside FixedUpdate, Time.deltaTime
        // returns the fixed timestep, so MoveSp 6 with a 0.02 s step moves 0.12 units per step.
        Vector3 biger = (Pos_Next.position - transform.position).normalized * MoveSp * Time.deltaTime;
        transform.Translate(biger, Space.World);
    }

    /// <summary>
    /// Returns early at 0 HP, so a dead enemy is not damaged or credited again. 補丁_特殊翻倍量 multiplies
    /// damage only for tower type 1 against non-cavalry and for tower type 3.
    /// </summary>
    public void SetHp(XHQTower xHQTower, int 补丁_特殊翻倍量 = 1)
    {
        if (HpCur <= 0)
        {
            return;
        }


        float 伤害 = GameData.计算伤害加持BySk_Xhq(xHQTower.pDtXhq.Sklist, xHQTower.pDtXhq.DataTrAtt, HpCur);

        int 波数 = XHQEnemyManage.Instance.boNum;
        // Wave 10 gives -0.00015*10+0.1005 = 0.099, which the second ladder halves to 0.0495. Wave
        // 100 gives 0.00505, which the second ladder multiplies by 0.01 to get 0.0000505.
        if (波数 <= 20)
        {
            承受伤百分比 = -0.00015 * 波数 + 0.1005;
        }
        else if (波数 <= 199)
        {
            承受伤百分比 = -0.00005 * 波数 + 0.01005;
        }
        else if (波数 <= 299)
        {
            承受伤百分比 = -0.0000004990 * 波数 + 0.0001498;
            // From wave 250, raw damage is also divided by (wave-240)/5. Wave 260 gives 伤害/20*5, a
            // quarter of the damage.
            if (波数 >= 250)
            {
                伤害 = 伤害 / (波数 - 240) * 5;
            }
        }
        else
        {
            Debug.LogWarning("变态");
            承受伤百分比 = 0.00000001;
            伤害 = 伤害 / 100000;
        }

        // Stacks on the first ladder. Wave 20 falls into the <40 step: 0.0975*0.3 = 0.02925.
        if (波数 < 20)
        {
            承受伤百分比 *= 0.5;
        }
        else if (波数 < 40)
        {
            承受伤百分比 *= 0.3;
        }
        else if (波数 < 60)
        {
            承受伤百分比 *= 0.1;
        }
        else if (波数 < 80)
        {
            承受伤百分比 *= 0.05;
        }
        else if (波数 < 100)
        {
            承受伤百分比 *= 0.02;
        }
        else
        {
            承受伤百分比 *= 0.01;
        }


        // Type-2 enemies replace the wave factor with one driven by how many of their kind
        // XHQEnemyCreateCC.生产一个特殊敌人 has spawned. For 特殊敌人类型ID 1, a count of 1 gives 1/(3-2) = 1
        // and a count of 2 gives 1/(12-2) = 0.1.
        if (敌人类型ID == 2 && 特殊敌人类型ID == 1)
        {
            承受伤百分比 = 1f / (DF.金币怪次数 * DF.金币怪次数 * 3 - 2);
        }

        if (敌人类型ID == 2 && 特殊敌人类型ID == 2)
        {
            // Uses the fourth power of the count: a count of 1 gives 1/21 and a count of 2 gives
            // 1/(400-4) = 1/396.
            承受伤百分比 = 1f / (DF.技能怪次数 * DF.技能怪次数 * DF.技能怪次数 * DF.技能怪次数 * 25 - 4);
        }

        DF.XHQ_当前波_怪物减伤 = 承受伤百分比;


        // Only the first matching branch applies. A 减速度 tower against type 1 or 2 multiplies
        // damage by 10 and adds 5. Against other enemies from wave 50 on, it divides by the
        // integer boNum/40; wave 85 divides by 2.
        if (xHQTower.TrType == (int)XHQEfficacyType.减速度
            && (敌人类型ID == 1 || 敌人类型ID == 2))
        {
            伤害 *= 10;
            伤害 += 5;
        }
        else if (xHQTower.TrType == (int)XHQEfficacyType.减速度
            && XHQEnemyManage.Instance.boNum >= timeSpanMs)
        {
            伤害 /= XHQEnemyManage.Instance.boNum / 40;
        }
        else if (xHQTower.TrType == 0
                 && 是骑兵 == 1)
        {
            伤害 *= 10;
        }
        else if (xHQTower.TrType == 1
                 && 是骑兵 == 0)
        {
            伤害 *= 补丁_特殊翻倍量;
        }
        else if (xHQTower.TrType == 3)
        {
            伤害 *= 补丁_特殊翻倍量;
        }

        // Damage is scaled once here. This single-hit value is what the tower counters (truncated
        // to int), the floating text and each loop pass below use.
        伤害 = (float)(伤害 * 承受伤百分比);
        xHQTower.atkData += (int)伤害;
        xHQTower.atkData_回合 += (int)伤害;

        // At game speed 3 or more, the same hit is applied 4 or 7 times and skill buffs are
        // re-applied on every pass. HpCur is truncated to int on each subtraction.
        int 动态伤害倍数 = 1;

        if (DF.XHQ游戏速度 >= 5)
        {
            动态伤害倍数 = 7;
        }
        else if (DF.XHQ游戏速度 >= 3)
        {
            动态伤害倍数 = 4;
        }
        else
        {
            动态伤害倍数 = 1;
        }


        for (int i = 0; i < 动态伤害倍数; i++)
        {
            HpCur = (int)(HpCur - 伤害);
            GameData.挂载各种技能buff给小兵_Xhq(xHQTower.pDtXhq.Sklist, this);
        }

        if (HpCur <= 0)
        {
            HpCur = 0;
        }

        if (HpCur >= HpMax)
        {
            HpCur = HpMax;
        }

        // The bar appears only while the unit is damaged and alive; only the death path hides it
        // again.
        if (HpCur < HpMax && HpCur > 0)
        {
            HpGroup_.gameObject.SetActive(true);
        }


        if (DF.XHQ伤害文字阀)
        {
            XHQDataInfoManger.Instance.飙血ShowFloatingText(transform.position,
                Utils.将数字转化kmb进(伤害) ?? "",
                GetColorByTrId(xHQTower.TrType),
                Utils.Get飙血的bl(xHQTower.pDtXhq.DataTrAtt, HpMax));
        }


        // Adding 0f forces float division, so HpCur 5 of HpMax 10 gives a bar width of 0.5.
        Hp_.localScale = new Vector3(HpCur / (HpMax + 0f), 0.1f, 0.1f);
        if (HpCur <= 0) //death
        {
            xHQTower.已杀怪数量++;
            // A 减速度 tower earns AttSPSpot: 5 for enemy type 1 or 2, otherwise 1 when
            // Utils.GetYFbyBl(0.2f) returns true. Because of the else, only other tower types get
            // the bonus of 44 to four stats and their _yg pairs, and only on exactly their 100th
            // kill.
            if (xHQTower.TrType == (int)XHQEfficacyType.减速度)
            {
                int 奖励数量 = 0;
                if (敌人类型ID == 1 || 敌人类型ID == 2)
                {
                    奖励数量 = 5;
                }
                else if (Utils.GetYFbyBl(0.2f))
                {
                    奖励数量 = 1;
                }

                xHQTower.PlayerDataXhq.AttSPSpot += 奖励数量;
                xHQTower.PlayerDataXhq.AttSPSpot_yg += 奖励数量;
            }
            else if (xHQTower.已杀怪数量 == 100)
            {
                xHQTower.PlayerDataXhq.HpSpot += 44;
                xHQTower.PlayerDataXhq.HpSpot_yg += 44;
                xHQTower.PlayerDataXhq.AttSpot += 44;
                xHQTower.PlayerDataXhq.AttSpot_yg += 44;
                xHQTower.PlayerDataXhq.AttSPSpot += 44;
                xHQTower.PlayerDataXhq.AttSPSpot_yg += 44;
                xHQTower.PlayerDataXhq.AttRGSpot += 44;
                xHQTower.PlayerDataXhq.AttRGSpot_yg += 44;
            }


            HpGroup_.gameObject.SetActive(false);
            AudioManager.Instance.PlayAudioDieEffect(敌人类型ID);

            XHQEnemyManage.Instance.请求死亡(this);
        }
        else
        {
            // If Awake found no Animator, the hurt trigger is skipped.
            if (EnemyAnimator == null)
            {
                Debug.LogError("严重bug  补丁");
                return;
            }

            EnemyAnimator.SetTrigger("hurt");
        }
    }

    Color GetColorByTrId(int cAtkId)
    {
        // Tower types 0 to 3 get their own color; any other type keeps this initial value.
        var color = new Color(125, 0, 0);
        switch (cAtkId)
        {
            case 0:
                color = new Color(1, 1, 0);
                break;
            case 1:
                color = new Color(65.0f / 255, 105.0f / 255, 1);
                break;
            case 2:
                color = new Color(188.0f / 255, 40.0f / 255, 40.0f / 255);
                break;
            case 3:
                color = new Color(64 / 255f, 224 / 255f, 208 / 255f);
                break;
        }

        return color;
    }

    private void Set技能效果()
    {
    }


    void 外界出现对本人造成的伤害(int cAtk, List<int> c技能列表)
    {
    }

    #region 构建小兵

    /// <summary>
    /// Both HP values get +1, so cHpMax 0 still yields 1 and the HP-bar divisor is never zero. For
    /// non-type-2 enemies, elements 0–6 pick which child of each part list to activate, 7 picks the
    /// texture and 8 becomes 是骑兵. Type 2 reads only element 0, as 特殊敌人类型ID.
    /// </summary>
    public void 建造本小兵(int[] 组合兵零件_z, int c兵类型, long cHpMax, float cMoveSP)
    {
        HpCur = cHpMax + 1;
        HpMax = cHpMax + 1;
        MoveSp = cMoveSP;
        transform.LookAt(Pos_Next);
        
        敌人类型ID = c兵类型;
        if (c兵类型 != 2)
        {
            是骑兵 = 组合兵零件_z[8];
            左手[组合兵零件_z[0]].SetActive(true);
            右手[组合兵零件_z[1]].SetActive(true);
            手臂[组合兵零件_z[2]].SetActive(true);
            头甲[组合兵零件_z[3]].SetActive(true);
            肩甲[组合兵零件_z[4]].SetActive(true);
            胸甲[组合兵零件_z[5]].SetActive(true);
            腿甲[组合兵零件_z[6]].SetActive(true);

            #region chg color 

            // Runs after the parts are activated, because inactive renderers are skipped.
            // ren.material gives each renderer its own material instance, so other enemies keep
            // their texture.
            Texture2D ti = Textures[组合兵零件_z[7]];

            var renders = GetComponentsInChildren<SkinnedMeshRenderer>(true);


            foreach (var ren in renders)
            {
                if (ren.gameObject.activeInHierarchy == false) { continue; }
                ren.material.mainTexture = ti;
            }

            #endregion
        }
        else
        {
            特殊敌人类型ID = 组合兵零件_z[0];
        }
    }

    #endregion
}
