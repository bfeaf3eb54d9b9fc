/*
 * Runs one pooled enemy unit that fights four targets held in ScrTrManageCC.Instance.Tr_z.
 * SetEnemyBrith_组合 loads its stats, attack trigger and starting target. Update then picks a living
 * target, switches between running and attacking, and applies damage through GameData; FixedUpdate
 * does the actual walking and fades the follow-camera overlay. Damage comes in through SetHp, the
 * poison tick and SetHp_中毒, and a kill is handed to ScrEnemyManageCC.执行某人的火葬流程. 火化流程 credits the
 * killer, zeroes the stats and sinks the body, and Invoke_尸体火化开启阀 resets per-life state and
 * returns the object to ScrPoolManger. A reused instance relies on the next SetEnemyBrith_组合 call
 * to restore its stats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;

public class ScrEnemy_1CC : MonoBehaviour
{
    /// <summary>
    /// Copied from the c副本类型 spawn argument. A value of 0 lets Update schedule 使这个敌人自杀 once the
    /// manager's 当前刷波类型 becomes non-zero.
    /// </summary>
    private int 副本类型;

    private string 敌人类型名;

    public string 敌人播放的atk名;

    public GameObject[] hit_eff;

    public GameObject[] hit_eff_死亡;

    public GameObject 气泡;

    public bool 正在说话;

    /// <summary>
    /// Snapshot of ScrEnemyManageCC.Instance.当前刷波类型 taken at spawn. A value of 1 makes each attack
    /// grow Atk or AtkSP, and a value of 2 suppresses the death hit effect in 火化流程.
    /// </summary>
    private int 当前副本类型;

    /// <summary>
    /// While true, Update only sinks the body and skips all AI. It is set by 火化流程 and cleared by
    /// Invoke_尸体火化开启阀 just before the object is pooled.
    /// </summary>
    private bool 尸体火化开启阀;

    /// <summary>
    /// Written by the spawn quadrant test and by a random re-target. This is a different member
    /// from the 距离最近的TrId parameter of the targeting methods.
    /// </summary>
    private int 距离最近的TrID;

    /// <summary>
    /// Grows by 0.1 × 火化死亡动画的播放速度 on each Update pass during cremation, so the sinking speeds up.
    /// It is reset to 0.1 on pooling.
    /// </summary>
    private float 火化下沉加速度 = 0.1f;

    private float 火化死亡动画的播放速度 = 1f;

    private bool isMove;

    private Animator EnemyAnimator;

    /// <summary>
    /// One-shot latch: FixedUpdate sets the run animation only the first time walking is allowed.
    /// </summary>
    private int 跑步开启阀;

    public Transform HpGroup_;

    public Transform Hp_;

    /// <summary>
    /// Read by FixedUpdate to move the unit. Update sets it true when the target is at AtkRG or
    /// farther and false once the unit is within range. Enemy移动前停顿1秒 first sets it true 0.5–1 s
    /// after spawn.
    /// </summary>
    private bool 允许行走阀;

    public ParticleSystem Eff_第六塔的hit;

    public float HpMax = 1f;

    public float Hpcur = 5f;

    /// <summary>
    /// Per-target attack values indexed by target id 0–3. All four start at cAtk, but in 当前副本类型 1
    /// only the entry for the target actually hit grows.
    /// </summary>
    private float[] Atk = new float[4] { 1f, 1f, 1f, 1f };

    public float AtkSP = 1f;

    public float AtkCD = 1f;

    private float AtkRG = 2f;

    public float MoveSP = 1f;

    /// <summary>
    /// Index 0–3 into Tr_z, Atk and the DF per-target arrays. Every indexing use assumes it stays
    /// in that range.
    /// </summary>
    private int 准备打的TrId;

    private readonly List<float> DistanceHeroZ = new List<float>();

    /// <summary>
    /// Knock-back distance for ls_类型 9 hits. Each hit lowers it by 0.0301291 down to a floor of
    /// 0.0292121. Example: starting at 0.4021113, thirteen hits give 0.0104 before the clamp, so
    /// the value becomes 0.0292121.
    /// </summary>
    public float 击退递减距离值 = 0.4021113f;

    /// <summary>
    /// Each entry is decoded by 毒业务逻辑_并统计伤害. Its tens digit (0–3) selects the DF.DataTrAttValue
    /// slot that is credited, and the remainder (1–3) selects the damage rate.
    /// </summary>
    public List<int> 中毒层数组 = new List<int>();

    /// <summary>
    /// Holds the wave-based damage multiplier last computed by SetHp, so that poison ticks are
    /// scaled the same way as direct hits.
    /// </summary>
    private float 承受伤百分比_给中毒用的 = 0.9f;

    private readonly List<string> ls_yinyue_民兵Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_长枪兵Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_勇者剑士Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_弓箭手Atk_z = new List<string>();

    private readonly List<string> ls_yinyue_侦察骑兵Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_排炮车Atk_z = new List<string>();

    private readonly List<string> ls_yinyue_近战Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_长枪Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_弓箭Hit_z = new List<string>();

    private readonly List<string> ls_yinyue_法师Atk_z = new List<string>();

    private readonly List<string> ls_yinyue_大炮Hit_z = new List<string>();

    public Texture2D[] Textures;

    public GameObject eff_Birth;

    public GameObject camera_obj;

    public Material 遮挡面;

    public bool 摄像机目前是否在我的身上;

    public bool 准备切换摄像机_死亡;

    public Transform eff_L;

    public GameObject eff_dapao_bullet;

    public GameObject eff_dapao_Fire;

    public bool 是否被寒冰过;

    public bool 是否被冰心过;

    /// <summary>
    /// Time.time of the last attack swing. Update compares it with AtkCD.
    /// </summary>
    private float 上次攻击的Time;

    public GameObject[] giftBox = new GameObject[3];

    private float 上次中毒的Time;

    public int type;

    /// <summary>
    /// Update does nothing until Environment.TickCount passes this value. It is re-armed to now +
    /// 250 ms only when a pass reaches the end of the attack logic.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;

    private const int timeSpanMs = 250;

    /// <summary>
    /// Resets Hpcur and AtkCD from the inspector values and builds the sound-clip name lists. The
    /// 近战 list merges the 民兵 and 侦察骑兵 names (four each) with the two 勇者剑士 names, giving ten
    /// entries.
    /// </summary>
    private void Awake()
    {
        Hpcur = HpMax;
        GetAtkCD(AtkSP);
        EnemyAnimator = base.transform.GetComponent<Animator>();
        for (int i = 0; i < 4; i++)
        {
            ls_yinyue_民兵Hit_z.Add("民兵Hit_" + i);
        }
        for (int j = 0; j < 2; j++)
        {
            ls_yinyue_长枪兵Hit_z.Add("长枪兵Hit_" + j);
        }
        for (int k = 0; k < 2; k++)
        {
            ls_yinyue_勇者剑士Hit_z.Add("勇者剑士Hit_" + k);
        }
        for (int l = 0; l < 1; l++)
        {
            ls_yinyue_弓箭手Atk_z.Add("弓箭手Atk_" + l);
        }
        for (int m = 0; m < 4; m++)
        {
            ls_yinyue_侦察骑兵Hit_z.Add("侦察骑兵Hit_" + m);
        }
        for (int n = 0; n < 1; n++)
        {
            ls_yinyue_排炮车Atk_z.Add("排炮车Atk_" + n);
        }
        for (int num = 0; num < 4; num++)
        {
            ls_yinyue_近战Hit_z.Add("民兵Hit_" + num);
            ls_yinyue_近战Hit_z.Add("侦察骑兵Hit_" + num);
        }
        for (int num2 = 0; num2 < 2; num2++)
        {
            ls_yinyue_近战Hit_z.Add("勇者剑士Hit_" + num2);
        }
        for (int num3 = 0; num3 < 2; num3++)
        {
            ls_yinyue_长枪Hit_z.Add("长枪兵Hit_" + num3);
        }
        for (int num4 = 0; num4 < 1; num4++)
        {
            ls_yinyue_弓箭Hit_z.Add("弓箭手Atk_" + num4);
        }
        for (int num5 = 0; num5 < 1; num5++)
        {
            // The 法师 list holds a single fixed clip name without an index suffix.
            ls_yinyue_法师Atk_z.Add("TrManaHit");
        }
        for (int num6 = 0; num6 < 1; num6++)
        {
            ls_yinyue_大炮Hit_z.Add("排炮车Atk_" + num6);
        }
    }

    /// <summary>
    /// Maps the wave number to a starting target. Waves 1 (or lower) to 4 pick targets 0 to 3 in
    /// turn, and later waves let ZendaNix.Utils.GetMinID choose from the distances to all Tr_z
    /// entries. Example: wave 3 gives target 2, while wave 7 measures all targets.
    /// </summary>
    public void 根据层数返回应该打的目标(int c层数)
    {
        if (c层数 <= 1)
        {
            准备打的TrId = 0;
        }
        else if (c层数 == 2)
        {
            准备打的TrId = 1;
        }
        else if (c层数 == 3)
        {
            准备打的TrId = 2;
        }
        else if (c层数 == 4)
        {
            准备打的TrId = 3;
        }
        else
        {
            // The shared list is cleared before refilling so that its indexes line up with Tr_z
            // indexes.
            DistanceHeroZ.Clear();
            for (int i = 0; i < ScrTrManageCC.Instance.Tr_z.Length; i++)
            {
                DistanceHeroZ.Add(Vector3.Distance(base.transform.position, ScrTrManageCC.Instance.Tr_z[i].transform.position));
            }
            准备打的TrId = ZendaNix.Utils.GetMinID(DistanceHeroZ);
        }
    }

    private void Enemy移动前停顿1秒()
    {
        允许行走阀 = true;
    }

    /// <summary>
    /// Clears both this unit's speaking flag and the manager-wide 小兵正在说话 flag. It is called by
    /// Invoke after a bubble's display time and from Invoke_尸体火化开启阀.
    /// </summary>
    private void 将说话阀设置为fase()
    {
        正在说话 = false;
        ScrEnemyManageCC.Instance.小兵正在说话 = false;
    }

    /// <summary>
    /// Shows one speech bubble at a time, guarded by 正在说话. Explicit text always uses the think
    /// style, tinted with the colour of a random target id, and is released after 3.5 s. Otherwise
    /// a localized line is chosen by wave number and random roll. num 1 selects the chat box and
    /// num 2 the think box.
    /// </summary>
    public void 随机说话(string c说话内容 = null)
    {
        if (正在说话)
        {
            return;
        }
        正在说话 = true;
        if (c说话内容 != null)
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.think, c说话内容, GetColorByTrId(ZendaNix.Utils.GetR(0, 4)), 0.3f, 0f);
            Invoke("将说话阀设置为fase", 3.5f);
            return;
        }
        string msg = "";
        int num = 1;
        int num2 = ZendaNix.Utils.GetR(1, 4);
        // Waves 1, 3, 5, 8, 10 and 15 have their own line sets. Every other wave draws from the
        // general pool with a wider roll. A roll that matches no case leaves msg empty.
        if (DF.playerData.DataBoNum == 1)
        {
            num2 = ZendaNix.Utils.GetR(1, 9);
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(728) + "______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(729) + "______";
            }
            else if (num2 == 3)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(730) + "______";
            }
            else if (num2 == 4)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(731) + "______";
            }
            else if (num2 == 5)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(732) + "______";
            }
            else if (num2 == 6)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(733) + "______";
            }
            else if (num2 == 7)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(734) + "______";
            }
            else if (num2 == 8)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(735) + "______";
            }
        }
        else if (DF.playerData.DataBoNum == 3)
        {
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(736) + "....______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(737) + "______";
            }
            else if (num2 == 3)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(738) + "______";
            }
        }
        else if (DF.playerData.DataBoNum == 5)
        {
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(739) + "______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(740) + "______";
            }
            else if (num2 == 3)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(741) + "______";
            }
        }
        else if (DF.playerData.DataBoNum == 8)
        {
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(742) + "............______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(743) + "....______";
            }
            else if (num2 == 3)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(744) + " !!!!______";
            }
        }
        else if (DF.playerData.DataBoNum == 10)
        {
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(745) + " ______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(746) + " ______";
            }
            else if (num2 == 3)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(747) + "!!!!!______";
            }
        }
        else if (DF.playerData.DataBoNum == 15)
        {
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(748) + "______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(749) + "______";
            }
            else if (num2 == 3)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(750) + "______";
            }
        }
        else
        {
            num2 = ZendaNix.Utils.GetR(1, 22);
            if (num2 == 1)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(751) + "...______";
            }
            else if (num2 == 2)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(752) + "..______.";
            }
            else if (num2 == 3)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(753) + "______";
            }
            else if (num2 == 4)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(754) + "______";
            }
            else if (num2 == 5)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(755) + "______";
            }
            else if (num2 == 6)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(756) + "______";
            }
            else if (num2 == 7)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(757) + "______";
            }
            else if (num2 == 8)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(758) + "______";
            }
            else if (num2 == 9)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(759) + "______";
            }
            else if (num2 == 10)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(760) + "______";
            }
            else if (num2 == 11)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(761) + "______";
            }
            else if (num2 == 12)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(762) + "______";
            }
            else if (num2 == 13)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(763) + "______";
            }
            else if (num2 == 14)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(764) + "______";
            }
            else if (num2 == 15)
            {
                num = 2;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(765) + "______";
            }
            else if (num2 == 16)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(766) + "!!!______";
            }
            else if (num2 == 17)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(767) + "！______";
            }
            else if (num2 == 18)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(768) + "______";
            }
            else if (num2 == 19)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(769) + "______";
            }
            else if (num2 == 20)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(770) + "xxx______";
            }
            else if (num2 == 21)
            {
                num = 1;
                msg = Singleton<TextDataManger>.Instance.LocalLanguageDesc(771) + "______";
            }
        }
        // Display time grows with text length: a 20-character message shows for 20/4 + 1 = 6 s,
        // and an empty one for 1 s. The same time is used to release the speaking flag.
        float time = (float)msg.Length / 4f + 1f;
        if (num == 1)
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.chat, msg, new Color(1f, 1f, 1f), ZendaNix.Utils.GetR(0.3f, 0.35f), time);
        }
        else
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.think, msg, new Color(1f, 1f, 1f), ZendaNix.Utils.GetR(0.3f, 0.35f), time);
        }
        Invoke("将说话阀设置为fase", time);
    }

    /// <summary>
    /// Game logic runs at most once per 250 ms pass. During cremation, and while the unit is out of
    /// range, the method returns before re-arming the gate, so those branches run every frame. Each
    /// full pass does the poison tick, target refresh, range check and, when the cooldown allows,
    /// one attack.
    /// </summary>
    private void Update()
    {
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        if (尸体火化开启阀)
        {
            火化下沉加速度 += 0.1f * 火化死亡动画的播放速度;
            int num = 1;
            if (敌人类型名 == "大炮")
            {
                num = 5;
            }
            // The cannon type sinks five times faster. Example: with 火化下沉加速度 at 1.0, deltaTime
            // 0.02 and num 1, the drop is 0.005 × 1 × 0.02 × 6 = 0.0006 units this frame.
            Vector3 translation = new Vector3(0f, -0.005f, 0f) * 火化下沉加速度 * Time.deltaTime * 6f * num;
            base.transform.Translate(translation);
            return;
        }
        // The IsInvoking check makes sure only one self-destruct is scheduled, even though this
        // runs on many passes.
        if (副本类型 == 0 && ScrEnemyManageCC.Instance != null && ScrEnemyManageCC.Instance.当前刷波类型 != 0 && !IsInvoking("使这个敌人自杀"))
        {
            Invoke("使这个敌人自杀", ZendaNix.Utils.GetR(0f, 4f));
        }
        毒业务逻辑_并统计伤害();
        // May teleport the unit beside another target if the current one has no HP left, so the
        // distance below is measured after any such move.
        准备打的TrId = Get准备打的TrId寻找可攻击塔业务逻辑_包含位移(准备打的TrId);
        float num2 = Vector3.Distance(base.transform.position, ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position);
        // Out of range: FixedUpdate handles movement. The run animation is scaled by MoveSP / 1.7,
        // so MoveSP 1.7 plays it at normal speed.
        if (num2 >= AtkRG)
        {
            允许行走阀 = true;
            EnemyAnimator.SetBool("run", value: true);
            EnemyAnimator.speed = MoveSP / 1.7f;
            return;
        }
        else
        {
            if (允许行走阀)
            {
                允许行走阀 = false;
                EnemyAnimator.SetBool("run", value: false);
            }
        }
        // AtkCD is 1 / AtkSP, so AtkSP 2 allows one swing every 0.5 s. The 250 ms gate also limits
        // how often this check is reached.
        if (Time.time - 上次攻击的Time >= AtkCD)
        {
            上次攻击的Time = Time.time;
            EnemyAnimator.SetTrigger(敌人播放的atk名);
            EnemyAnimator.speed = AtkSP * 1.3f;
            if (DF.HZ_音效开关)
            {
                // The sound is delayed to match the faster animation, and the animator speed is
                // restored after one attack period.
                Invoke("播放兵种随机音乐_组合版", 0.3f / EnemyAnimator.speed);
                Invoke("将动画速度设为默认速度", 1f / AtkSP);
            }
            float num3 = Atk[准备打的TrId];
            // Cannons deal damage later through 排炮车, 4.6 s after the swing, to all four targets.
            // Mages deal damage through the chain in 法师闪电链. All other types hit the current target
            // at once.
            if (敌人类型名 == "大炮")
            {
                if (DF.Eff_飙血特效)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate(eff_dapao_bullet);
                    gameObject.transform.SetParent(GameController.Instance.eff_center.transform);
                    gameObject.transform.position = new Vector3(eff_L.position.x, eff_L.position.y + 1f, eff_L.position.z);
                    gameObject.name = base.transform.name;
                }
                Invoke("排炮车", 4.6f);
            }
            else if (敌人类型名 == "法师")
            {
                法师闪电链();
            }
            else
            {
                GameData.AddHpCur(准备打的TrId, -(int)num3);
            }
            // Sum of the four targets' maximum HP. It decides whether attack power still grows or
            // attack speed grows instead.
            long num4 = (int)(DF.pDt.DataTrHpMax[0] + DF.pDt.DataTrHpMax[1] + DF.pDt.DataTrHpMax[2] + DF.pDt.DataTrHpMax[3]);
            if (num3 <= (float)num4)
            {
                if (当前副本类型 == 1)
                {
                    // Growth is ×1.5 + 0.1 per swing for the target hit. Example: Atk 10 becomes
                    // 15.1 and then 22.75 on the next swing.
                    Atk[准备打的TrId] = Atk[准备打的TrId] + Atk[准备打的TrId] / 2f + 0.1f;
                }
            }
            else
            {
                if (当前副本类型 == 1)
                {
                    // Once Atk exceeds the combined maximum HP, speed grows by 10% per swing in
                    // 当前副本类型 1. AtkCD is recalculated in every mode.
                    AtkSP *= 1.1f;
                }
                GetAtkCD(AtkSP);
            }
            处理反甲反击吸收等业务逻辑(准备打的TrId);
        }
        nextSendTickCount = Environment.TickCount + 250;
    }

    /// <summary>
    /// Applies the target's skill reactions after each swing, using that target's skill list
    /// DF.pDt.Sklist. Skill 17081 hits back through SetHp with type 17081 for Atk × coefficient +
    /// 50. Skill 11061 has a 0.3 roll to restore Atk × coefficient + 1 HP, capped at that target's
    /// maximum. Skill 17021 rolls its coefficient sum as a probability before calling the
    /// TowerCC_CD timer lookup.
    /// </summary>
    private void 处理反甲反击吸收等业务逻辑(int ls_准备打的TrId)
    {
        List<int> list = DF.pDt.Sklist[ls_准备打的TrId];
        if (ZendaNix.Utils.YFHaveSkId(17081, list))
        {
            float num = ZendaNix.Utils.某技能每个等级系数之合(17081, list, 0.12877f, 0.184331f, 0.272112f);
            SetHp(ls_准备打的TrId, 17081, (int)(Atk[ls_准备打的TrId] * num) + 50);
        }
        if (ZendaNix.Utils.YFHaveSkId(11061, list))
        {
            float num2 = ZendaNix.Utils.某技能每个等级系数之合(11061, list, 0.31221f, 0.343332f, 0.39881f);
            if (ZendaNix.Utils.GetYFbyBl(0.3f))
            {
                DF.playerData.HpCur[ls_准备打的TrId] += Atk[ls_准备打的TrId] * num2 + 1f;
                if (DF.playerData.HpCur[ls_准备打的TrId] >= (double)DF.pDt.DataTrHpMax[ls_准备打的TrId])
                {
                    DF.playerData.HpCur[ls_准备打的TrId] = DF.pDt.DataTrHpMax[ls_准备打的TrId];
                }
                // The floating number adds a random 1–5, while the HP actually restored adds
                // exactly 1.
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[ls_准备打的TrId].transform.position, "吸收+" + (int)(Atk[ls_准备打的TrId] * num2 + (float)ZendaNix.Utils.GetR(1, 5)), new Color(34f, 159f, 34f), 1.5f, c加血: true);
            }
        }
        if (ZendaNix.Utils.YFHaveSkId(17021, list) && ZendaNix.Utils.GetYFbyBl(ZendaNix.Utils.某技能每个等级系数之合(17021, list, 0.05766f, 0.2111f, 0.37555f)))
        {
            ZendaNix.Utils.GetTimeDicByKey("TowerCC_CD" + ScrTrManageCC.Instance.Tr_z[ls_准备打的TrId].name, 0.001f, "反击");
            UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[ls_准备打的TrId].transform.position, "反击+", new Color(255f, 155f, 0f), 1.9f, c加血: false);
            UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, "反击+", new Color(255f, 155f, 0f), 1.9f, c加血: false);
        }
    }

    /// <summary>
    /// Returns the given target if its HP is above 0. Otherwise it picks a random living target,
    /// teleports the unit to that target's spawn point with a random ±4 offset on x and z, and
    /// faces it. If no target is alive, num stays 0 and the unit still moves beside target 0.
    /// </summary>
    private int Get准备打的TrId寻找可攻击塔业务逻辑_包含位移(int 距离最近的TrId)
    {
        int num = 0;
        if (DF.playerData.HpCur[距离最近的TrId] > 0.0)
        {
            return 距离最近的TrId;
        }
        List<int> list = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            if (DF.playerData.HpCur[i] > 0.0)
            {
                list.Add(i);
            }
        }
        if (list.Count > 0)
        {
            num = list[ZendaNix.Utils.GetR(0, list.Count)];
            距离最近的TrID = num;
        }
        base.transform.position = ScrTrManageCC.Instance.塔的周围兵点[num].position + new Vector3(ZendaNix.Utils.GetR(-4f, 4f), 0f, ZendaNix.Utils.GetR(-4f, 4f));
        if ((bool)eff_Birth && DF.Eff_阀)
        {
            eff_Birth.SetActive(value: true);
        }
        base.transform.LookAt(ScrTrManageCC.Instance.Tr_z[num].transform);
        return num;
    }

    /// <summary>
    /// Builds the list of the three ids other than 准备打的TrId, in ascending order, and returns the
    /// first one with HP above 0, or -1 if none is alive. Example: with target 2, the order checked
    /// is 0, 1, 3.
    /// </summary>
    private int Get准备打的_2_TrId(int 距离最近的TrId)
    {
        List<int> list = new List<int>();
        if (准备打的TrId != 0)
        {
            list.Add(0);
        }
        if (准备打的TrId != 1)
        {
            list.Add(1);
        }
        if (准备打的TrId != 2)
        {
            list.Add(2);
        }
        if (准备打的TrId != 3)
        {
            list.Add(3);
        }
        for (int i = 0; i < 3; i++)
        {
            if (DF.playerData.HpCur[list[i]] > 0.0)
            {
                return list[i];
            }
        }
        return -1;
    }

    private bool GetEffBirth开启阀_处理特效开关(bool 特效开关)
    {
        return true;
    }

    /// <summary>
    /// Every 1.5 s, each poison entry is split into its tens digit and remainder, charged, and then
    /// restored. The total damage, scaled by 承受伤百分比_给中毒用的, goes to SetHp_中毒. An empty list returns
    /// at once, so the tick timer only starts once poison exists.
    /// </summary>
    private void 毒业务逻辑_并统计伤害()
    {
        if (中毒层数组.Count == 0)
        {
            return;
        }
        float num = 0f;
        if (Time.time - 上次中毒的Time >= 1.5f)
        {
            上次中毒的Time = Time.time;
            for (int i = 0; i < 中毒层数组.Count; i++)
            {
                int num2 = 0;
                float num3 = 0f;
                // Takes the largest multiple of ten (up to 30) that the value reaches. Example: 21
                // gives num2 = 2 and a remainder of 1.
                for (int num4 = 3; num4 >= 0; num4--)
                {
                    if (中毒层数组[i] >= num4 * 10)
                    {
                        num2 = num4;
                        中毒层数组[i] -= 10 * num4;
                        break;
                    }
                }
                if (中毒层数组[i] == 1)
                {
                    // Example: HpMax 5000 with remainder 1 gives 60.56. That is at most 100, so
                    // 100 is added, making 160.56. Remainders outside 1–3 deal no damage.
                    num3 = HpMax * 0.012112f + num3;
                    if (num3 <= 100f)
                    {
                        num3 += 100f;
                    }
                }
                else if (中毒层数组[i] == 2)
                {
                    num3 = HpMax * 0.0194775f + num3;
                    if (num3 <= 200f)
                    {
                        num3 += 200f;
                    }
                }
                else if (中毒层数组[i] == 3)
                {
                    num3 = HpMax * 0.0312311f + num3;
                    if (num3 <= 300f)
                    {
                        num3 += 300f;
                    }
                }
                // Restores the tens part, so the entry keeps the same value across ticks.
                中毒层数组[i] += num2 * 10;
                DF.DataTrAttValue[num2] += (long)num3;
                num += num3 * 承受伤百分比_给中毒用的;
            }
            SetHp_中毒(num);
        }
    }

    public void 打印攻击()
    {
        Debug.Log("time = " + Time.time + " 攻击");
    }

    /// <summary>
    /// Runs the camera overlay fade and the walking movement every physics step. The fade moves 遮挡面
    /// alpha by 0.01 per step: up toward 0.98 after a death switch is queued, otherwise down to
    /// about 0.02 while this unit's camera is active. Leaving monster view turns this camera and
    /// the portrait off and the main camera on.
    /// </summary>
    private void FixedUpdate()
    {
        if (DF.摄像机是否处于怪物视角 && 摄像机目前是否在我的身上)
        {
            if (准备切换摄像机_死亡)
            {
                if (遮挡面.color.a <= 0.98f)
                {
                    遮挡面.color = new Color(遮挡面.color.r, 遮挡面.color.g, 遮挡面.color.b, 遮挡面.color.a + 0.01f);
                }
            }
            else if (camera_obj.activeSelf && 遮挡面.color.a >= 0.02f)
            {
                遮挡面.color = new Color(遮挡面.color.r, 遮挡面.color.g, 遮挡面.color.b, 遮挡面.color.a - 0.01f);
            }
        }
        if (!DF.摄像机是否处于怪物视角)
        {
            camera_obj.SetActive(value: false);
            摄像机目前是否在我的身上 = false;
            ScrUILeftPanle.Instance.小兵头像Group.SetActive(value: false);
            GameController.Instance.camera_Main.SetActive(value: true);
        }
        if (!允许行走阀)
        {
            return;
        }
        if (跑步开启阀 == 0)
        {
            跑步开启阀 = 1;
            EnemyAnimator.SetBool("run", value: true);
            EnemyAnimator.speed = MoveSP / 1.7f;
        }
        // Moves straight at the target at MoveSP units per second in world space, regardless of
        // which way the unit faces.
        Vector3 movement = (ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position - base.transform.position).normalized * MoveSP * Time.deltaTime;
        base.transform.Translate(movement, Space.World);
    }

    private void 将动画速度设为默认速度()
    {
        EnemyAnimator.speed = 1f;
    }

    /// <summary>
    /// Invoked 4.6 s after a cannon swing. It removes the cannon's stored Atk value from every
    /// target, using each target's own Atk entry.
    /// </summary>
    private void 排炮车()
    {
        if (DF.Eff_飙血特效)
        {
            AudioManager.Instance.PlayAudioEffect("etfx_explosion_rocket", 0.3f, 0.8f);
            ScrPoolManger.instance.OutPool("eff_dapao_Fire", GameController.Instance.eff_center, 1f).transform.localPosition = default(Vector3);
        }
        GameData.AddHpCur(0, -(int)Atk[0]);
        GameData.AddHpCur(1, -(int)Atk[1]);
        GameData.AddHpCur(2, -(int)Atk[2]);
        GameData.AddHpCur(3, -(int)Atk[3]);
    }

    /// <summary>
    /// Always damages the current target. If Get准备打的_2_TrId finds another living target, that one
    /// is hit too, with its own Atk entry.
    /// </summary>
    private void 法师闪电链()
    {
        if (DF.Eff_飙血特效)
        {
            ScrPoolManger.instance.OutPool("eff_mofa_atk_1", eff_L, 1f).transform.localPosition = default(Vector3);
            GameObject gameObject = ScrPoolManger.instance.OutPool("eff_mofa_Line_1", GameController.Instance.eff_center, 1f);
            Vector3 vector = 获得一个坐标(准备打的TrId);
            gameObject.GetComponent<LineRenderer>().SetPositions(new Vector3[2] { eff_L.position, vector });
            ScrPoolManger.instance.OutPool("eff_mofa_hit_1", GameController.Instance.eff_center, 1f).transform.position = vector;
        }
        GameData.AddHpCur(准备打的TrId, -(int)Atk[准备打的TrId]);
        int num = Get准备打的_2_TrId(准备打的TrId);
        if (num != -1)
        {
            if (DF.Eff_飙血特效)
            {
                ScrPoolManger.instance.OutPool("eff_mofa_atk_1", eff_L, 1f).transform.localPosition = default(Vector3);
                GameObject gameObject2 = ScrPoolManger.instance.OutPool("eff_mofa_Line_1", GameController.Instance.eff_center, 1f);
                Vector3 vector2 = 获得一个坐标(准备打的TrId);
                gameObject2.GetComponent<LineRenderer>().SetPositions(new Vector3[2] { eff_L.position, vector2 });
                ScrPoolManger.instance.OutPool("eff_mofa_hit_1", GameController.Instance.eff_center, 1f).transform.position = vector2;
            }
            GameData.AddHpCur(num, -(int)Atk[num]);
        }
    }

    /// <summary>
    /// Picks a random clip from the list that matches 敌人类型名. The 近战 case plays four clips together.
    /// </summary>
    private void 播放兵种随机音乐_组合版()
    {
        switch (敌人类型名)
        {
            case "近战":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_民兵Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_民兵Hit_z.Count)], 0.1f, 1f);
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_侦察骑兵Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_侦察骑兵Hit_z.Count)], 0.1f, 1f);
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_勇者剑士Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_勇者剑士Hit_z.Count)], 0.1f, 1f);
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_近战Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_近战Hit_z.Count)], 0.1f, 1f);
                break;
            case "长枪":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_长枪Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_长枪Hit_z.Count)], 0.1f, 1f);
                break;
            case "弓箭":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_弓箭Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_弓箭Hit_z.Count)], 0.1f, 1f);
                break;
            case "法师":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_法师Atk_z[ZendaNix.Utils.GetR(0, ls_yinyue_法师Atk_z.Count)], 0.1f, 1.5f);
                break;
            case "大炮":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_大炮Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_大炮Hit_z.Count)], 0.1f, 1f);
                break;
        }
    }

    private void 播放兵种随机音乐(string c兵种名)
    {
        switch (c兵种名)
        {
            case "民兵":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_民兵Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_民兵Hit_z.Count)], 0.08f, 1f);
                break;
            case "长枪兵":
                {
                    string msg2 = ls_yinyue_长枪兵Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_长枪兵Hit_z.Count)];
                    AudioManager.Instance.PlayAudioEffect(msg2, 0.09f, 1f);
                    break;
                }
            case "勇者剑士":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_勇者剑士Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_勇者剑士Hit_z.Count)], 0.09f, 1f);
                break;
            case "弓箭手":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_弓箭手Atk_z[ZendaNix.Utils.GetR(0, ls_yinyue_弓箭手Atk_z.Count)], 0.09f, 1f);
                break;
            case "侦察骑兵":
                {
                    string msg = ls_yinyue_侦察骑兵Hit_z[ZendaNix.Utils.GetR(0, ls_yinyue_侦察骑兵Hit_z.Count)];
                    AudioManager.Instance.PlayAudioEffect(msg, 0.08f, 1f);
                    break;
                }
            case "排炮车":
                AudioManager.Instance.PlayAudioEffect(ls_yinyue_排炮车Atk_z[ZendaNix.Utils.GetR(0, ls_yinyue_排炮车Atk_z.Count)], 0.09f, 1f);
                break;
        }
    }

    /// <summary>
    /// Example: an attack speed of 0.5 gives a 2 s cooldown.
    /// </summary>
    public void GetAtkCD(float cAttSpeed)
    {
        AtkCD = 1f / cAttSpeed;
    }

    /// <summary>
    /// Uses target id -1, so SetHp applies its 100000000 base damage and credits no target.
    /// </summary>
    public void 使这个敌人自杀()
    {
        SetHp(-1, 1);
    }

    /// <summary>
    /// Maps target ids 0–3 to fixed colours. Any other id, such as -1 from a self-destruct, gets
    /// dark red.
    /// </summary>
    private Color GetColorByTrId(int cAtkId)
    {
        Color result = new Color(0.5f, 0f, 0f);
        switch (cAtkId)
        {
            case 0:
                result = new Color(1f, 1f, 0f);
                break;
            case 1:
                result = new Color(0.4f, 0.4f, 1f);
                break;
            case 2:
                result = new Color(1f, 0f, 0f);
                break;
            case 3:
                result = new Color(0f, 1f, 1f);
                break;
        }
        return result;
    }

    /// <summary>
    /// Scales the floating damage text by the damage-to-HpMax ratio. Example: 500 damage on 1000
    /// HpMax gives a ratio of 0.5, which gives 0.9. Units with HpMax of 5 or less always get 1, and
    /// target 1 adds 1 after that, so the same hit from target 1 shows at 1.9.
    /// </summary>
    private float Get飙血的bl(float cReduceHp, int cAtkId)
    {
        float result;
        if (cReduceHp / HpMax >= 2f)
        {
            result = 1.2f;
        }
        else if (cReduceHp / HpMax >= 1f)
        {
            result = 1.1f;
        }
        else if (cReduceHp / HpMax >= 0.8f)
        {
            result = 0.99f;
        }
        else if (cReduceHp / HpMax >= 0.6f)
        {
            result = 0.95f;
        }
        else if (cReduceHp / HpMax >= 0.4f)
        {
            result = 0.9f;
        }
        else if (cReduceHp / HpMax >= 0.3f)
        {
            result = 0.89f;
        }
        else if (cReduceHp / HpMax >= 0.2f)
        {
            result = 0.88f;
        }
        else if (cReduceHp / HpMax >= 0.1f)
        {
            result = 0.85f;
        }
        else
        {
            result = 0.8f;
        }
        if (HpMax <= 5f)
        {
            result = 1f;
        }
        if (cAtkId == 1)
        {
            result += 1f;
        }
        return result;
    }

    /// <summary>
    /// Main damage path. The base damage comes from the attacker's DataTrAtt (or 100000000 for ids
    /// outside 0–3), or from ls_特殊伤害值 when ls_类型 is not 1. It is passed through GameData skill
    /// scaling, credited to DF.DataTrAttValue, reduced by the wave multiplier, and applied to
    /// Hpcur. The method then updates the bars and text, handles knock-back for type 9, and hands a
    /// unit at 0 HP to the manager's cremation flow.
    /// </summary>
    public void SetHp(int cTrId, int ls_类型 = 1, int ls_特殊伤害值 = 0)
    {
        float num;
        if (cTrId >= 0 && cTrId <= 3)
        {
            num = (float)DF.pDt.DataTrAtt[cTrId];
            // If DataTrAtt_yg minus Att_ygPwNum minus DataTrAtt is -10 or lower, the values are
            // logged and GameManager.Instance.FreezeAC(10f) is called. Damage is still applied.
            if (DF.pDt.DataTrAtt_yg[cTrId] - DF.pDt.Att_ygPwNum[cTrId] - (double)DF.pDt.DataTrAtt[cTrId] <= -10.0)
            {
                Debug.LogWarning("Att_yg =" + DF.pDt.DataTrAtt_yg[cTrId] + " ygPwNum=" + DF.pDt.Att_ygPwNum[cTrId] + "  DF.pDt.DataTrAtt[cTrId]=" + DF.pDt.DataTrAtt[cTrId]);
                Debug.LogError("外挂处理 = 1");
                GameManager.Instance.FreezeAC(10f);
            }
        }
        else
        {
            num = 100000000f;
        }
        if (ls_类型 == 1)
        {
            num = (int)GameData.计算伤害加持BySk(cTrId, num, (int)HpMax);
        }
        else
        {
            num = (int)GameData.计算伤害加持BySk(cTrId, ls_特殊伤害值, (int)HpMax);
        }
        if (cTrId >= 0 && cTrId <= 3)
        {
            DF.DataTrAttValue[cTrId] += (long)num;
        }
        float num2;
        // Multiplier applied to all incoming damage by wave. Up to wave 297 it is linear: wave 1
        // gives 1.0067, wave 100 gives 0.6748 and wave 297 gives 0.0144. Waves 298–598 use (602 −
        // wave) / 100000, so wave 300 gives 0.00302. After that it is fixed at 0.00000114. Cannons
        // always take full damage.
        if (DF.playerData.DataBoNum <= 297.99f)
        {
            num2 = -0.0033524614f * (float)DF.playerData.DataBoNum + 1.010091f;
        }
        else if (DF.playerData.DataBoNum <= 598.99f)
        {
            num2 = (602f - (float)DF.playerData.DataBoNum) / 100000f;
        }
        else
        {
            num2 = 0.00000114f;
        }
        if (敌人类型名 == "大炮")
        {
            num2 = 1f;
        }
        承受伤百分比_给中毒用的 = num2;
        Hpcur -= num * num2;
        // Updates the portrait bar only when the follow camera is on this unit. The fill is forced
        // to 0 if Hpcur / HpMax falls outside 0–1.
        if (摄像机目前是否在我的身上 && ScrUILeftPanle.Instance.小兵头像Group != null && ScrUILeftPanle.Instance.小兵_红 != null)
        {
            UnityEngine.Object.Instantiate(UIManageCC.Instance.屏幕飙血obj).transform.SetParent(UIManageCC.Instance.CanvasGameo.transform, worldPositionStays: false);
            float num3 = Hpcur / HpMax;
            if (num3 >= 0f && num3 <= 1f)
            {
                ScrUILeftPanle.Instance.小兵_红.fillAmount = Hpcur / HpMax;
            }
            else
            {
                ScrUILeftPanle.Instance.小兵_红.fillAmount = 0f;
            }
        }
        // Only normal hits are passed to 返回给释放者的效果BySk. Buffs from 挂载各种技能buff给小兵 are applied for
        // every hit type.
        if (ls_类型 == 1)
        {
            GameData.返回给释放者的效果BySk(cTrId, num);
        }
        GameData.挂载各种技能buff给小兵(cTrId, this);
        if (Hpcur <= 0f)
        {
            Hpcur = 0f;
        }
        if (Hpcur >= HpMax)
        {
            Hpcur = HpMax;
        }
        if (Hpcur < HpMax && Hpcur > 0f)
        {
            HpGroup_.gameObject.SetActive(value: true);
        }
        // The small 0.0001 added to the scale keeps the bar from having a zero x scale when Hpcur
        // is 0.
        Hp_.localScale = new Vector3(Hpcur / HpMax + 0.0001f, 0.08f, 0.08f);
        if (DF.Eff_伤害文字_阀)
        {
            if (ls_类型 == 17081)
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, Singleton<TextDataManger>.Instance.LocalLanguageDesc(850) + (int)num + "", new Color(99f, 0f, 0f), 1f, c加血: false);
            }
            else if (ls_类型 == 20001)
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, Singleton<TextDataManger>.Instance.LocalLanguageDesc(851) + (int)num + "", new Color(99f, 99f, 0f), 1f, c加血: false);
            }
            else
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, ZendaNix.Utils.将数字转化kmb进((long)num) ?? "", GetColorByTrId(cTrId), Get飙血的bl(num, cTrId), c加血: false);
            }
            if (DF.Eff_飙血特效 && cTrId >= 0 && cTrId <= 3 && hit_eff[cTrId] != null)
            {
                Transform transform = UnityEngine.Object.Instantiate(hit_eff[cTrId]).transform;
                transform.SetParent(base.transform);
                transform.transform.localPosition = new Vector3(0f, 1.1f, 0f);
            }
        }
        // Type 9 hits knock the unit back: ten times the distance over 20 steps if it died,
        // otherwise the normal distance over 10 steps.
        if (ls_类型 == 9)
        {
            if (Hpcur <= 0f)
            {
                StartCoroutine(小兵后退(击退递减距离值 * 10f, 20));
            }
            else
            {
                StartCoroutine(小兵后退(击退递减距离值, 10));
            }
            if (击退递减距离值 > 0.0300011f)
            {
                击退递减距离值 -= 0.0301291f;
            }
            if (击退递减距离值 < 0.029311f)
            {
                击退递减距离值 = 0.0292121f;
            }
            if (DF.Eff_飙血特效)
            {
                if (!Eff_第六塔的hit.gameObject.activeInHierarchy)
                {
                    Eff_第六塔的hit.gameObject.SetActive(value: true);
                }
                else
                {
                    Eff_第六塔的hit.Play();
                }
            }
        }
        // The collider is disabled so the dead unit stops receiving hits. The cremation flow takes
        // over from here.
        if (Hpcur <= 0f)
        {
            HpGroup_.gameObject.SetActive(value: false);
            BoxCollider component = base.transform.GetComponent<BoxCollider>();
            if ((bool)component)
            {
                component.enabled = false;
            }
            AudioManager.Instance.PlayAudioDieEffect(0);
            ScrEnemyManageCC.Instance.执行某人的火葬流程(this, cTrId);
        }
        else
        {
            EnemyAnimator.SetTrigger("hurt");
        }
    }

    /// <summary>
    /// Steps backwards away from the current target with shrinking moves. The loop advances i by 2,
    /// so c倍数 10 gives 5 steps, with divisors 15, 45, 75, 105 and 135 times cMovement × MoveSP × 2.
    /// Each step waits 0.005 s.
    /// </summary>
    private IEnumerator 小兵后退(float cMovement, int c倍数)
    {
        Vector3 vec = (ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position - transform.position).normalized;
        Vector3 movement = vec * MoveSP * cMovement * 2f;
        for (int i = 0; i < c倍数; i += 2)
        {
            transform.Translate(-movement / ((10 * i + 10) * 1.5f));
            yield return new WaitForSeconds(0.005f);
        }
    }

    /// <summary>
    /// Applies poison damage with clamping and updates the bar. When HP reaches 0, Hpcur is set
    /// back to 1 and the death path is not run, so poison alone leaves the unit alive at 1 HP. The
    /// floating number adds a random 1–99 to the real damage.
    /// </summary>
    public void SetHp_中毒(float cAtk)
    {
        Hpcur += 0f - cAtk;
        if (Hpcur <= 0f)
        {
            Hpcur = 0f;
        }
        if (Hpcur >= HpMax)
        {
            Hpcur = HpMax;
        }
        if (Hpcur < HpMax && Hpcur > 0f)
        {
            HpGroup_.gameObject.SetActive(value: true);
        }
        Hp_.localScale = new Vector3(Hpcur / HpMax, 0.1f, 0.1f);
        UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, "☠" + ZendaNix.Utils.将数字转化kmb进((long)(cAtk + (float)ZendaNix.Utils.GetR(1, 99))), new Color(255f, 0f, 255f), 1.5f, c加血: false);
        if (Hpcur <= 0f)
        {
            Hpcur = 1f;
        }
        else
        {
            EnemyAnimator.SetTrigger("hurt");
        }
    }

    /// <summary>
    /// Returns a randomized point near one side of target 0, 1 or 2. Any other id falls through to
    /// the last pair of branches. The result is used as the end point of the lightning line and the
    /// hit effect.
    /// </summary>
    private Vector3 获得一个坐标(int 塔的id)
    {
        if (塔的id == 0)
        {
            if (ZendaNix.Utils.GetR(0f, 0.5f) >= 0.5f)
            {
                return new Vector3(ZendaNix.Utils.GetR(-1.2f, -0.3f), ZendaNix.Utils.GetR(0.2f, 1.4f), 1.5f);
            }
            return new Vector3(-1.2f, ZendaNix.Utils.GetR(0.2f, 1.4f), ZendaNix.Utils.GetR(0.3f, 1.3f));
        }
        if (塔的id == 1)
        {
            if (ZendaNix.Utils.GetR(0f, 0.5f) >= 0.5f)
            {
                return new Vector3(-1.5f, ZendaNix.Utils.GetR(0.2f, 1.4f), ZendaNix.Utils.GetR(-1.2f, -0.3f));
            }
            return new Vector3(ZendaNix.Utils.GetR(-1.2f, -0.3f), ZendaNix.Utils.GetR(0.2f, 1.4f), -1.2f);
        }
        if (塔的id == 2)
        {
            if (ZendaNix.Utils.GetR(0f, 0.5f) >= 0.5f)
            {
                return new Vector3(ZendaNix.Utils.GetR(0.2f, 1.4f), ZendaNix.Utils.GetR(0.2f, 1.4f), 1.4f);
            }
            return new Vector3(1.3f, ZendaNix.Utils.GetR(0.2f, 1.4f), ZendaNix.Utils.GetR(0.3f, 1.2f));
        }
        if (ZendaNix.Utils.GetR(0f, 0.5f) >= 0.5f)
        {
            return new Vector3(ZendaNix.Utils.GetR(0.2f, 1.1f), ZendaNix.Utils.GetR(0.2f, 1.4f), -1.1f);
        }
        return new Vector3(1.1f, ZendaNix.Utils.GetR(0.2f, 1.4f), ZendaNix.Utils.GetR(-1f, 0f));
    }

    /// <summary>
    /// Spawn setup for a pooled instance. It sets HP, copies cAtk to all four Atk entries, sets
    /// speeds and randomizes AtkRG by −0.5 to +1. It then maps the unit name to an animator trigger
    /// and 敌人类型名, where any unlisted name becomes the cannon type. Finally it chooses the first
    /// target, starts the walk delay and optionally swaps in wave textures.
    /// </summary>
    public void SetEnemyBrith_组合(int cId, int c副本类型, string c兵种名称, float cHpMax, float cAtk, float cMoveSP, float cAtkSP, float cAtkRG)
    {
        副本类型 = c副本类型;
        Hpcur = cHpMax + 0f;
        HpMax = cHpMax + 0f;
        Atk[0] = cAtk;
        Atk[1] = cAtk;
        Atk[2] = cAtk;
        Atk[3] = cAtk;
        MoveSP = cMoveSP;
        AtkSP = cAtkSP;
        GetAtkCD(AtkSP);
        AtkRG = cAtkRG + ZendaNix.Utils.GetR(-0.5f, 1f);
        if (c兵种名称 == "WKz_1民兵" || c兵种名称 == "WKz_4剑士" || c兵种名称 == "WKz_5锤兵" || c兵种名称 == "WKz_6斧兵" || c兵种名称 == "WKz_12重骑兵")
        {
            敌人播放的atk名 = "attack";
            敌人类型名 = "步兵";
        }
        else if (c兵种名称 == "WKz_2长枪" || c兵种名称 == "WKz_11轻骑兵")
        {
            敌人播放的atk名 = "attack3";
            敌人类型名 = "长枪";
        }
        else if (c兵种名称 == "WKz_3弓箭")
        {
            敌人播放的atk名 = "attack2";
            敌人类型名 = "弓箭";
        }
        else if (c兵种名称 == "WKz_7小法" || c兵种名称 == "WKz_8大法" || c兵种名称 == "WKz_13法骑兵")
        {
            敌人播放的atk名 = "attack1";
            敌人类型名 = "法师";
        }
        else
        {
            敌人播放的atk名 = "attack";
            敌人类型名 = "大炮";
        }
        if ((bool)eff_Birth && DF.Eff_阀)
        {
            eff_Birth.SetActive(value: true);
        }
        根据层数返回应该打的目标(DF.playerData.DataBoNum);
        // The quadrant sign of the spawn position sets 距离最近的TrID, with the checks made in order.
        // For example, a spawn at the origin satisfies the first test and gets 0.
        if (base.transform.position.x <= 0f && base.transform.position.z >= 0f)
        {
            距离最近的TrID = 0;
        }
        else if (base.transform.position.x >= 0f && base.transform.position.z <= 0f)
        {
            距离最近的TrID = 1;
        }
        else if (base.transform.position.x >= 0f && base.transform.position.z >= 0f)
        {
            距离最近的TrID = 2;
        }
        else if (base.transform.position.x <= 0f && base.transform.position.z <= 0f)
        {
            距离最近的TrID = 3;
        }
        base.transform.LookAt(new Vector3(0f, 0f, 0f));
        Invoke("Enemy移动前停顿1秒", ZendaNix.Utils.GetR(0.5f, 1f));
        if ((bool)ScrEnemyManageCC.Instance)
        {
            当前副本类型 = ScrEnemyManageCC.Instance.当前刷波类型;
        }
        // Uses the first texture whose band contains the wave: waves 1–10 use Textures[0] and wave
        // 25 uses Textures[2]. Waves above 80 keep Textures[0]. Textures must hold eight entries
        // for waves up to 80.
        if (DF.Eff_小兵高显)
        {
            Texture2D texture = Textures[0];
            for (int i = 0; i < 8; i++)
            {
                if (DF.playerData.DataBoNum <= (i + 1) * 10)
                {
                    texture = Textures[i];
                    break;
                }
            }
            SkinnedMeshRenderer[] componentsInChildren = GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive: true);
            foreach (SkinnedMeshRenderer skinnedMeshRenderer in componentsInChildren)
            {
                if (skinnedMeshRenderer.gameObject.activeInHierarchy)
                {
                    skinnedMeshRenderer.material.mainTexture = texture;
                }
            }
        }
    }

    /// <summary>
    /// Moves the follow camera off this dying unit to another living one taken from the manager's
    /// AllEnemys list. With one enemy the index is 0. With more, it is Count / 2 − 1, so 5 enemies
    /// give index 1. With no enemies left, it sets 摄像机处于几号怪物 to -1 and switches back to the main
    /// camera.
    /// </summary>
    private void 切换摄像机相关流程()
    {
        if (!DF.摄像机是否处于怪物视角 || !camera_obj.activeSelf)
        {
            return;
        }
        camera_obj.SetActive(value: false);
        摄像机目前是否在我的身上 = false;
        ScrUILeftPanle.Instance.小兵头像Group.SetActive(value: false);
        if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 1)
        {
            Debug.Log("切换摄像机  打开");
            int num = 1;
            if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 2)
            {
                num = 2;
            }
            ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].camera_obj.SetActive(value: true);
            ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].摄像机目前是否在我的身上 = true;
            if (ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].摄像机目前是否在我的身上 && ScrUILeftPanle.Instance.小兵头像Group != null && ScrUILeftPanle.Instance.小兵_红 != null)
            {
                float num2 = ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].Hpcur / ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].HpMax;
                if (num2 >= 0f && num2 <= 1f)
                {
                    ScrUILeftPanle.Instance.小兵_红.fillAmount = ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].Hpcur / ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / num - 1].HpMax;
                }
                else
                {
                    ScrUILeftPanle.Instance.小兵_红.fillAmount = 0f;
                }
            }
            ScrUILeftPanle.Instance.小兵头像Group.SetActive(value: true);
        }
        else
        {
            DF.摄像机处于几号怪物 = -1;
            GameController.Instance.camera_Main.SetActive(value: true);
        }
    }

    /// <summary>
    /// Death handling. It removes the unit from the manager's list and cancels any pending
    /// self-destruct. It then credits the killing target (ids 0–3) with kills, zeroes all combat
    /// stats so Update and FixedUpdate become harmless, starts the sinking, and schedules the
    /// camera switch and pooling.
    /// </summary>
    public void 火化流程(int cTrID)
    {
        ScrEnemyManageCC.Instance.丛列表移除某个敌人(this);
        CancelInvoke("使这个敌人自杀");
        if (DF.摄像机是否处于怪物视角 && camera_obj.activeSelf)
        {
            准备切换摄像机_死亡 = true;
        }
        if (cTrID >= 0 && cTrID <= 3)
        {
            DF.bd_记录秒死亡的[cTrID]++;
            // For each target whose GetTimeDicByKey lookup returns 0 or less, the key is deleted.
            // The kill count gathered since then becomes a bonus of (j − 1)² / 13.5 truncated,
            // where j is the largest value from 99 down to 2 that the count reaches. Example: a
            // count of 5 gives 16 / 13.5, so a bonus of 1. A count of 1 leaves the bonus
            // unchanged.
            for (int i = 0; i < 4; i++)
            {
                if (ZendaNix.Utils.GetTimeDicByKey("记录死亡临时用的补丁作假cd" + i, 0.1f, "记录极短时间内死亡数") <= 0f)
                {
                    ZendaNix.Utils.GetTimeDicByKey("记录死亡临时用的补丁作假cd" + i, 0.1f, "删除key");
                    for (int j = 99; j > 1; j--)
                    {
                        if (DF.bd_记录秒死亡的[i] >= j)
                        {
                            DF.bd_准备往塔上加死亡补丁数字[i] = (int)((j - 1) * (j - 1) / 13.5f);
                            break;
                        }
                    }
                    DF.bd_记录秒死亡的[i] = 0;
                }
            }
            // Only the killing target receives 1 plus its stored bonus. That bonus is then
            // cleared.
            for (int k = 0; k < 4; k++)
            {
                if (k == cTrID)
                {
                    GameData.AddDataTrDeathEnemy(cTrID, 1 + DF.bd_准备往塔上加死亡补丁数字[k]);
                    DF.bd_准备往塔上加死亡补丁数字[k] = 0;
                }
            }
            ScrEnemyManageCC.Instance.驱动发波_敌人累计死亡数++;
        }
        if (DF.Eff_飙血特效 && 当前副本类型 != 2 && DF.Eff_飙血特效 && cTrID >= 0 && cTrID <= 3 && hit_eff_死亡[cTrID] != null)
        {
            Transform transform = UnityEngine.Object.Instantiate(hit_eff_死亡[cTrID]).transform;
            transform.SetParent(base.transform);
            transform.transform.localPosition = new Vector3(0f, 0.6f, 0f);
            float num = ZendaNix.Utils.GetR(0.5f, 0.9f);
            transform.transform.localScale = new Vector3(num, num, num);
        }
        float r = ZendaNix.Utils.GetR(0f, 1f);
        Invoke("Invoke_死亡声音", r);
        if (r >= 0.5 && 敌人类型名 != "大炮")
        {
            EnemyAnimator.SetTrigger("dead");
        }
        else if (敌人类型名 != "大炮")
        {
            EnemyAnimator.SetTrigger("dead1");
        }
        Atk[0] = 0f;
        Atk[1] = 0f;
        Atk[2] = 0f;
        Atk[3] = 0f;
        AtkSP = 0f;
        AtkCD = 9999f;
        AtkRG = 0f;
        MoveSP = 0f;
        尸体火化开启阀 = true;
        // In 刷波类型 2 or 3, or for killer ids of 10 or more or below 0, the unit skips the slowed
        // death animation and is pooled within 0.2–0.7 s.
        if (ScrEnemyManageCC.Instance != null && (ScrEnemyManageCC.Instance.当前刷波类型 == 2 || ScrEnemyManageCC.Instance.当前刷波类型 == 3 || cTrID >= 10 || cTrID < 0))
        {
            float num2 = ZendaNix.Utils.GetR(0f, 0.5f);
            Invoke("切换摄像机相关流程", num2);
            Invoke("Invoke_尸体火化开启阀", num2 + 0.2f);
            return;
        }
        // For the requested speed range of 0.5–1.1, 3 / speed is always at least 1, so the camera
        // switch runs at 1 s. Pooling waits for the full slowed animation: at speed 0.6 that is 3
        // / 0.6 + 0.1 = 5.1 s.
        火化死亡动画的播放速度 = ZendaNix.Utils.GetR(0.5f, 1.1f);
        EnemyAnimator.speed = 火化死亡动画的播放速度;
        float num3 = 3f / 火化死亡动画的播放速度;
        if (3f / 火化死亡动画的播放速度 >= 1f)
        {
            num3 = 1f;
        }
        Invoke("切换摄像机相关流程", num3);
        Invoke("Invoke_尸体火化开启阀", 3f / 火化死亡动画的播放速度 + 0.1f);
        // A 10% roll adds gold equal to the wave number.
        if (ZendaNix.Utils.GetYFbyBl(0.1f))
        {
            DF.playerData.DataGold += DF.playerData.DataBoNum;
        }
    }

    private void Invoke_死亡声音()
    {
        AudioManager.Instance.PlayAudioEffect("死亡", ZendaNix.Utils.GetR(0.27f, 0.43f), 1f);
    }

    /// <summary>
    /// Final cleanup before the object goes back to the pool. It clears the speaking flag, poison,
    /// cremation state and effects. Stats zeroed in 火化流程 stay zero until SetEnemyBrith_组合 runs
    /// again.
    /// </summary>
    private void Invoke_尸体火化开启阀()
    {
        if (正在说话)
        {
            将说话阀设置为fase();
        }
        中毒层数组.Clear();
        尸体火化开启阀 = false;
        火化下沉加速度 = 0.1f;
        HpGroup_.gameObject.SetActive(value: false);
        eff_Birth.SetActive(value: false);
        Eff_第六塔的hit.gameObject.SetActive(value: false);
        ScrPoolManger.instance.JoinPool(base.gameObject);
    }
}
