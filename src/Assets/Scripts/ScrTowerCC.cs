/*
 * Drives one of four towers, indexed 0 to 3 by TrID, from the shared per-tower arrays in DF and
 * GameData. Start reads the tower's skill list once to set up animators, the charge bar and the
 * arrow type. Update gates each frame on the enemy list, tower HP and a cooldown sized from attack
 * speed, and calls UpdateTrAtt when it runs out. UpdateTrAtt finds enemies in range and branches
 * by TrID into the four attack styles, each ending in calls to SetHp on enemies. SetAttr must have
 * set TrID before Start and Update read it; LoadHpCur keeps attr.HpCur and the fire effects in
 * step.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class ScrTowerCC : MonoBehaviour
{
    /// <summary>
    /// Blast radius for tower 3, recomputed from attack on every shot and clamped to the range 3 to
    /// 10.
    /// </summary>
    private float 大炮_BombRG = 3f;
    public TempTowerAttr attr;
    public int TrID;
    public Transform 头部;
    public Transform 大炮头部_eff;
    public ParticleSystem eff_头部;
    public ParticleSystem eff_1;
    public List<GameObject> 待机特效List;
    private Animator animator_;
    public int 半藏的弓箭类型;
    public Image[] XuLi_image;
    ScrEnemyManageCC enemyManager;
    int ls_累计太阳塔update次数 = 0;
    Animator animator_eff_sun;
    float ls_记录sun塔的播放速度;
    int 半藏id_Lj = 0;
    public ParticleSystem eff_升级特效;
    public List<GameObject> Tr底座List;
    public int 自愈阀 = 0;
    /// <summary>
    /// Holds the last HpMax shown per tower index; it starts at 0, so the first Tr飙血 call with a
    /// positive HpMax always shows a "+" text.
    /// </summary>
    readonly int[] last_CurHp = new int[4];
    /// <summary>
    /// Set to 1 while this tower's HP is zero, so the reload in Update runs once, on the first
    /// frame HP is positive again.
    /// </summary>
    private int 能力被限制阀 = 0;
    public GameObject eff_jian_res_;
    private Renderer 魔法塔材质球;
    public Light 魔法塔Light; //魔法塔iD=1
    /// <summary>
    /// Scales attack speed in Update; it is private and never reassigned in this class, so it stays
    /// 1.
    /// </summary>
    private float 激怒百分比 = 1;
    void Start()
    {
        enemyManager = ScrEnemyManageCC.Instance;
        // Only an object named exactly "SunTower_" gets both animators; on any other tower
        // animator_ stays null and SetSunAnimatorSpeed does nothing.
        if (this.gameObject.name == "SunTower_")
        {
            animator_eff_sun = this.transform.Find("Scale").Find("SunTower_Level2_F").transform.GetComponent<Animator>();
            animator_ = this.transform.GetComponent<Animator>();
        }

        var ls_SkList = DF.pDt.Sklist[TrID];
        // Skill 15001 in the list turns on this tower's slot in GameData.Tr自动回血阀.
        if (Utils.YFHaveSkId(15001, ls_SkList))
        {
            GameData.Tr自动回血阀[TrID] = 1;
        }

        // At attack speed 5 or above the charge bar is cleared here, because Update only fills it
        // while speed is 5 or below.
        if (DF.pDt.DataTrAttSP[TrID] >= 5)
        {
            XuLi_image[TrID].fillAmount = 0;
        }
        if (TrID == 1)
        {
            // Tower 1 caches the crystal renderer that Update's charge glow writes to; Update uses
            // it unguarded for TrID 1.
            魔法塔材质球 = 头部.Find("Crystal").GetComponent<Renderer>();
        }
        else if (TrID == 2)
        {
            if (Utils.YFHaveSkId(17101, ls_SkList))
            {
                半藏的弓箭类型 = 2; //带冰冻箭
            }
            else
            {
                半藏的弓箭类型 = 1;
            }
        }
        #region 鉴定出外挂_是否擅自把蚂蚁走误认为技能17123并加上去
        DF.pDt.Sklist[TrID].Add(17123);
        #endregion

        // Runs after the setup above so the sun animator plays at the current attack speed.
        SetSunAnimatorSpeed();
    }


    #region 外挂统计
    private const int timeSpanMs = 100; // 0.1秒(100毫秒) 外挂统计刷新率
    /// <summary>
    /// Starts at the tick count of construction; it moves forward only after an attack fires, at
    /// the end of Update.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;
    #endregion

    void Update()
    {
        #region 外挂统计
        // Every early return below leaves nextSendTickCount unchanged, so Update runs every frame
        // until an attack fires and then pauses for 100 ms.
        if (System.Environment.TickCount <= nextSendTickCount)//每隔0.1秒执行一次  
        {
            return;
        }
        #endregion

        #region updata代码阻挡
        if (enemyManager.AllEnemys == null || enemyManager.AllEnemys.Count <= 0)
        {
            return;
        }
        if (TrID < 0 || TrID > 3)
        {
            return;
        }
        // At zero HP the attack speed is forced to 0.001, which falls under the 0.1 cut-off below,
        // so the tower stops attacking until HP returns.
        if (DF.playerData.HpCur[TrID] <= 0)
        {
            DF.playerData.HpCur[TrID] = 0;
            DF.pDt.DataTrAttSP[TrID] = 0.001f;
            能力被限制阀 = 1;
        }
        else if (DF.playerData.HpCur[TrID] > 0 && 能力被限制阀 == 1)
        {
            能力被限制阀 = 0;
            // Reloads DF.pDt through GameData.LoadingPDtByTCP once HP is back, so the 0.001 speed
            // written above is replaced.
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10);
        }
        else if (自愈阀 != 0 && ZendaNix.Utils.GetTimeDicByKey("自愈" + this.gameObject.name, 3, "剩余时间") <= 0)
        {
            // Heals by HpMax × 自愈阀 × 0.068 once the named timer runs out; removing the timer entry
            // afterwards lets the next countdown begin.
            DF.playerData.HpCur[TrID] += DF.pDt.DataTrHpMax[TrID] * 自愈阀 * 0.068f;
            UIManageCC.Instance.飙血ShowFloatingText(
                           ScrTrManageCC.Instance.Tr_z[TrID].transform.position,
                           "自愈+" + (int)(DF.pDt.DataTrHpMax[TrID] * 自愈阀 * 0.069f) + "",
                           new Color(0f, 255f, 0f),
                           1.5f, true
                           );
            if (ZendaNix.Utils.TimeDic.ContainsKey("自愈" + this.gameObject.name))
            {
                ZendaNix.Utils.TimeDic.Remove("自愈" + this.gameObject.name);
            }
        }
        #endregion

        Tr飙血();
        //此if 纯属外挂检测
        if (DF.pDt.DataTrAttSP_yg[TrID] - DF.pDt.AttSP_ygPwNum[TrID] - DF.pDt.DataTrAttSP[TrID] <= -2.0f)
        {
            Debug.LogError("外挂处理 = 5");
            GameManager.Instance.FreezeAC(10);
        }
        // This one-second timer slows the skill-13001 HP cap below, so it runs at most about once
        // a second and not on every frame.
        if (ZendaNix.Utils.GetTimeDicByKey(this.gameObject.name + "1秒CD用于updata中减慢刷新频率的", 1, "倒计时") <= 0)
        {
            var ls_Sklist = DF.pDt.Sklist[TrID];
            if (
                attr.HpCur > 0.9f * attr.HpMax &&
                Utils.YFHaveSkId(13001, ls_Sklist)
                )
            {
                float 值 = Utils.GetBlByLv(Utils.GetSkLv(13001, ls_Sklist), new float[3] { 0.9f, 0.8f, 0.4f });
                // Caps current HP at a level-based fraction of max. For example, with a fraction
                // of 0.8 and HpMax 1000, an HpCur of 950 is cut to 800 and the side-panel bar is
                // updated.
                if (attr.HpCur > 值 * attr.HpMax)
                    attr.HpCur = 值 * attr.HpMax;
                ScrUIRightPanle.Instance.Set某个塔的HPCurUI(TrID, attr.HpCur / attr.HpMax);
            }
        }


        var ls_SP = (float)DF.pDt.DataTrAttSP[TrID] * 激怒百分比;
        if (ls_SP <= 0.1f)
        {
            return;
        }
        // The cooldown lasts 0.999 / speed seconds, so speed 2 gives about 0.5 s. A positive value
        // means it is still charging, and 1 - ls_time drives the bar and the glow.
        var ls_time = Utils.GetTimeDicByKey("TowerCC_CD" + this.gameObject.name, 0.999f / ls_SP, "剩余时间百分比");
        if (ls_time > 0)
        {
            float shijianshi = 1 - ls_time;
            if (DF.pDt.DataTrAttSP[TrID] <= 5)
            {
                XuLi_image[TrID].fillAmount = (1 - ls_time);
            }
            if (TrID == 1)
            {
                魔法塔材质球.material.EnableKeyword("_EMISSION");
                // Tower 1's crystal glow and light intensity grow from 0 to full as the charge
                // goes from 0 to 1; the light reaches 180 when fully charged.
                魔法塔材质球.material.SetColor("_EmissionColor", new Color(shijianshi, shijianshi, shijianshi, shijianshi));
                魔法塔Light.intensity = shijianshi * 180;
            }
            return;
        }
        // Uses the same -2 test as the speed check above, here on the range values, just before
        // the attack.
        if (DF.pDt.DataTrAttRG_yg[TrID] - DF.pDt.AttRG_ygPwNum[TrID] - DF.pDt.DataTrAttRG[TrID] <= -2.0f)
        {
            GameManager.Instance.FreezeAC(10);
        }
        UpdateTrAtt();
        #region 外挂统计
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
        #endregion

    }


    void UpdateTrAtt()
    {
        // Asks the enemy manager for the enemies within this tower's current attack range; every
        // branch below works on this list.
        List<ScrEnemy_1CC> clsAbleAtkEnemy_list = enemyManager.GetAbleAttRGEys(transform, (float)DF.pDt.DataTrAttRG[TrID]);
        var ls_str = "TowerCC_CD" + this.gameObject.name;
        // The sun tower's sound and visuals play before the empty-target check, so they also fire
        // when no enemy is in range.
        if (TrID == 0 && DF.Eff_飙血特效)
        {
            AudioManager.Instance.PlayAudioEffect("TrSunHit", 0.1f * 根据攻速算出音量比例(TrID), 1);
            string fx_name = "eff_SunBullet";
            // Speed 6 or range 10 selects the lighter pooled effect. Speed 10 or range 25 switches
            // to the persistent eff_1, scaled to the range, with a 2-second timer limiting how
            // often it is re-enabled.
            if (DF.pDt.DataTrAttSP[0] >= 6 || DF.pDt.DataTrAttRG[0] >= 10)
            {
                fx_name = "eff_SunBullet_简化";
            }
            if (DF.pDt.DataTrAttSP[0] >= 10 || DF.pDt.DataTrAttRG[0] >= 25)
            {
                if (Utils.GetTimeDicByKey("临时给sunTr做一个延迟", 2, "倒计时") <= 0)
                {
                    eff_1.gameObject.SetActive(true);
                    float ls_RG = (float)DF.pDt.DataTrAttRG[0];
                    eff_1.transform.localScale = new Vector3(ls_RG, ls_RG, ls_RG);
                    Debug.Log("ls_RG=" + ls_RG + "  ");
                }

            }
            else
            {
                GameObject fx = ScrPoolManger.instance.OutPool(fx_name, GameController.Instance.eff_center, 1);
                fx.transform.position = transform.position;
                float ls_RG = (float)DF.pDt.DataTrAttRG[0];
                fx.transform.localScale = new Vector3(ls_RG, ls_RG, ls_RG);
            }

            eff_头部.Play();
        }

        if (clsAbleAtkEnemy_list.Count <= 0)
        {
            return;
        }
        // Removes the cooldown entry Update polls. This happens only when there is a target, so
        // with nothing in range the old entry is kept.
        if (ZendaNix.Utils.TimeDic.ContainsKey(ls_str))
        {
            ZendaNix.Utils.TimeDic.Remove(ls_str);
        }

        var ls_listLevel = DF.pDt.Sklist[TrID];
        // ls_num comes from the skill list and multiplies how many targets tower 1 hits and how
        // many arrows tower 2 fires.
        int ls_num = GameData.JCZX_分裂箭_业务逻辑(ls_listLevel);

        #region 回血的力量技能
        if (Utils.YFHaveSkId(16001, ls_listLevel))
        {
            var ls_addHp = Utils.某技能每个等级系数之合(16001, ls_listLevel, new float[] { 0.001f, 0.002f, 0.003f });
            for (int i = 0; i < 4; i++)
            {
                // Heals all four towers by the same amount, taken from this tower's HpMax. For
                // example, HpMax 1000 with a coefficient sum of 0.003 gives 3 + 30 = 33 per tower
                // on each attack.
                var ls_CurHp = (float)(DF.pDt.DataTrHpMax[TrID] * ls_addHp + 30);
                DF.playerData.HpCur[i] += ls_CurHp;
                UIManageCC.Instance.飙血ShowFloatingText(
                            ScrTrManageCC.Instance.Tr_z[i].transform.position,
                            "+" + (int)ls_CurHp + "",
                            new Color(0f, 255f, 0f),
                            1.5f, true
                            );
            }
        }
        #endregion





        if (TrID == 0)
        {
            for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
            {
                // The sun tower hits every enemy in range, with no limit on the number of targets.
                clsAbleAtkEnemy_list[i].SetHp(0, 1);
            }
        }
        else if (TrID == 1)
        {
            // The lambda names its parameters (b, a), so the list sorts farthest first; the magic
            // tower therefore drains the ls_num farthest enemies in range.
            clsAbleAtkEnemy_list.Sort((ScrEnemy_1CC b, ScrEnemy_1CC a) => Vector3.Distance(a.transform.position, this.transform.position).CompareTo(Vector3.Distance(b.transform.position, this.transform.position)));
            // Caps ls_num at the number of candidates so the loop below stays inside the list.
            if (clsAbleAtkEnemy_list.Count <= ls_num)
            {
                ls_num = clsAbleAtkEnemy_list.Count;
            }
            #region 吸取血特效
            if (DF.Eff_飙血特效)
            {
                AudioManager.Instance.PlayAudioEffect("TrManaHit", 0.1f * 根据攻速算出音量比例(TrID), 1);
            }
            #endregion
            for (int i = 0; i < ls_num; i++)
            {
                #region 吸取血特效
                if (DF.Eff_飙血特效)
                {
                    GameObject ls_eff_obj = ScrPoolManger.instance.OutPool("eff_mofaTr_hit", GameController.Instance.eff_center, 1);
                    ls_eff_obj.transform.position = new Vector3(clsAbleAtkEnemy_list[i].transform.position.x, 0.5f, clsAbleAtkEnemy_list[i].transform.position.z);
                }
                #endregion

                clsAbleAtkEnemy_list[i].SetHp(1, 1);
            }
        }
        else if (TrID == 2)// 弓箭ls_num
        {
            // Lighter path: no arrow objects are spawned. Each arrow is a delayed call to
            // 补丁半藏_隐形箭, which picks its own target when it fires.
            if (!DF.Eff_弓箭高渲染 && ScrEnemyManageCC.Instance.当前刷波类型 == 0)//低端机弓箭塔
            {
                int ls_箭数量 = 根据攻速_敌人数分析出能射出多少箭((float)DF.pDt.DataTrAttSP[TrID], clsAbleAtkEnemy_list.Count) * ls_num;
                float ls_最小延迟, ls_最大延迟;
                int i;
                clsAbleAtkEnemy_list.Sort((ScrEnemy_1CC a, ScrEnemy_1CC b) =>
                        Vector3.Distance(a.transform.position, this.transform.position).CompareTo(
                    Vector3.Distance(b.transform.position, this.transform.position)));
                // The nearest target's distance picks the delay window: under 5 gives 0.3–0.8 s,
                // under 10 gives 1–2 s, under 15 gives 3–5 s, and anything farther gives 4–8 s.
                if (Vector3.Distance(this.transform.position, clsAbleAtkEnemy_list[0].transform.position) < 5)
                {
                    ls_最小延迟 = 0.3f;
                    ls_最大延迟 = 0.8f;
                }
                else if (Vector3.Distance(this.transform.position, clsAbleAtkEnemy_list[0].transform.position) < 10)
                {
                    ls_最小延迟 = 1f;
                    ls_最大延迟 = 2f;
                }
                else if (Vector3.Distance(this.transform.position, clsAbleAtkEnemy_list[0].transform.position) < 15)
                {
                    ls_最小延迟 = 3f;
                    ls_最大延迟 = 5f;
                }
                else
                {
                    ls_最小延迟 = 4f;
                    ls_最大延迟 = 8f;
                }
                for (i = 0; i < ls_箭数量; i++)
                {
                    Invoke("补丁半藏_隐形箭", Utils.GetR(ls_最小延迟, ls_最大延迟));
                }

            }
            else
            {
                AudioManager.Instance.PlayAudioEffect("TrArrowHit", 0.2f * 根据攻速算出音量比例(TrID), 2f);
                eff_头部.Play();
                // Count comes from speed and the number of targets. The inner loop fires ls_num
                // arrows per count, all at the one random target dst, and ls_obj[j] keeps only the
                // last arrow of each round.
                int ls_箭数量 = 根据攻速_敌人数分析出能射出多少箭((float)DF.pDt.DataTrAttSP[TrID], clsAbleAtkEnemy_list.Count);
                GameObject[] ls_obj = new GameObject[ls_箭数量];
                int dst = Utils.GetR(0, clsAbleAtkEnemy_list.Count);
                头部.LookAt(clsAbleAtkEnemy_list[dst].transform.position);

                for (int j = 0; j < ls_箭数量; j++)
                {
                    for (int cs = 0; cs < ls_num; cs++)
                    {
                        ls_obj[j] = ScrPoolManger.instance.OutPool("eff_jian_re"
                        , false);
                        if (ls_obj[j] != null)
                        {
                            ls_obj[j].transform.SetParent(GameController.Instance.eff_center);
                            ls_obj[j].transform.position = eff_jian_res_.transform.position;
                            ls_obj[j].GetComponent<ScrEffjianCC>().SetJian所有属性_新建(clsAbleAtkEnemy_list[dst].transform, (float)attr.BombRG, 半藏的弓箭类型);
                        }
                    }

                }
            }
        }
        else if (TrID == 3)
        {
            // Maps attack to blast radius in a straight line: about 22,222 attack gives 3 and
            // about 100,000 gives 10, and the radius is clamped to that range.
            大炮_BombRG = (float)(9.000090358313173e-05 * DF.pDt.DataTrAtt[3] + 0.9999099969863892);
            if (大炮_BombRG <= 3)
            {
                大炮_BombRG = 3;
            }
            if (大炮_BombRG >= 10)
            {
                大炮_BombRG = 10;
            }

            clsAbleAtkEnemy_list.Sort((ScrEnemy_1CC a, ScrEnemy_1CC b) => Vector3.Distance(a.transform.position, this.transform.position).CompareTo(Vector3.Distance(b.transform.position, this.transform.position)));
            int p_size = 0;
            // The crowd search compares every candidate with every enemy, so it is skipped above
            // 60 candidates; p_size then stays 0, which after the ascending sort is the nearest
            // enemy.
            if (clsAbleAtkEnemy_list.Count <= 60)
            {
                p_size = 找出最扎堆的可攻击敌人Id(clsAbleAtkEnemy_list, enemyManager.AllEnemys, 大炮_BombRG);
            }

            头部.LookAt(clsAbleAtkEnemy_list[p_size].transform.position);
            #region 特效
            if (DF.Eff_飙血特效)
            {
                AudioManager.Instance.PlayAudioEffect("etfx_explosion_nuke", 0.4f * 根据攻速算出音量比例(TrID), 1);
                ScrPoolManger.instance.OutPool("eff_dapao_atk", 大炮头部_eff.transform, 1);

                GameObject fx = ScrPoolManger.instance.OutPool("eff_大炮hit", GameController.Instance.eff_center, 1);
                fx.transform.SetPositionAndRotation(new Vector3(clsAbleAtkEnemy_list[p_size].transform.position.x, 0, clsAbleAtkEnemy_list[p_size].transform.position.z), Quaternion.Euler(0, 0, 0));
            }
            #endregion
            // Damages every enemy in the whole list within the blast radius of the chosen centre,
            // including enemies outside the tower's range, and adds the attack to
            // DF.DataTrAttValue[3] for each hit.
            for (int i = enemyManager.AllEnemys.Count - 1; i >= 0; i--)
            {
                if (Vector3.Distance(clsAbleAtkEnemy_list[p_size].transform.position, enemyManager.AllEnemys[i].transform.position) <= 大炮_BombRG)
                {
                    DF.DataTrAttValue[3] += (long)DF.pDt.DataTrAtt[TrID];
                    enemyManager.AllEnemys[i].SetHp(3, 1);
                }
            }
        }

    }
    public void SetSunAnimatorSpeed()
    {
        if (TrID == 0 && animator_)
        {
            animator_.speed = (float)DF.pDt.DataTrAttSP[TrID];
        }
    }
    /// <summary>
    /// Faster towers get quieter sounds. For example, speed 2.5 returns 0.28 and speed 0.5 returns
    /// 1; below 0.4 it returns 2, and an index outside 0 to 3 returns 1.
    /// </summary>
    float 根据攻速算出音量比例(int TrOder)
    {
        if (TrOder > 3 || TrOder < 0)
        {
            return 1;
        }
        if (DF.pDt.DataTrAttSP[TrOder] >= 5)
        {
            return 0.13f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 4)
        {
            return 0.17f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 3)
        {
            return 0.22f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 2)
        {
            return 0.28f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 1)
        {
            return 0.33f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 0.65f)
        {
            return 0.5f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 0.40f)
        {
            return 1;
        }
        return 2;
    }

    void 补丁半藏_隐形箭()
    {
        // Sorts the manager's shared enemy list in place by distance from this tower, so every
        // other user of AllEnemys sees the new order.
        enemyManager.AllEnemys.Sort((ScrEnemy_1CC a, ScrEnemy_1CC b) => Vector3.Distance(a.transform.position, this.transform.position).CompareTo(Vector3.Distance(b.transform.position, this.transform.position)));

        if (enemyManager.AllEnemys.Count > 0)
        {
            int ls_dst = 0;
            if (enemyManager.AllEnemys.Count >= 10)
            {
                // Picks randomly among the 10 nearest enemies, or among all of them when there are
                // fewer, so the invisible arrows spread out.
                ls_dst = Utils.GetR(0, 10);
            }
            else
            {
                ls_dst = Utils.GetR(0, enemyManager.AllEnemys.Count);
            }
            if (Vector3.Distance(this.transform.position, enemyManager.AllEnemys[ls_dst].transform.position) < (DF.pDt.DataTrAttRG[2]) + 1)
            {
                AudioManager.Instance.PlayAudioEffect("etfx_explosion_gas_", 0.2f, 2);
                enemyManager.AllEnemys[ls_dst].transform.GetComponent<ScrEnemy_1CC>().SetHp(2, 1);
            }
            else if (Vector3.Distance(this.transform.position, enemyManager.AllEnemys[0].transform.position) < (DF.pDt.DataTrAttRG[2]) + 1)
            {
                AudioManager.Instance.PlayAudioEffect("etfx_explosion_gas_", 0.2f, 2);
                enemyManager.AllEnemys[0].transform.GetComponent<ScrEnemy_1CC>().SetHp(2, 1);
            }
        }
    }

    void Tr飙血()
    {
        // Shows a floating text when max HP changes; the text gives the new maximum, not the
        // difference.
        if ((int)DF.pDt.DataTrHpMax[TrID] > last_CurHp[TrID])
        {
            UIManageCC.Instance.飙血ShowFloatingText(this.transform.position, "+" + (int)DF.pDt.DataTrHpMax[TrID] + "", new Color(0f, 255f, 0f), 2.5f, true);
            last_CurHp[TrID] = (int)DF.pDt.DataTrHpMax[TrID];
        }
        else if ((int)DF.pDt.DataTrHpMax[TrID] < last_CurHp[TrID])
        {
            UIManageCC.Instance.飙血ShowFloatingText(this.transform.position, "-" + (int)DF.pDt.DataTrHpMax[TrID] + "", new Color(255f, 0f, 0f), 2.5f, false);
            last_CurHp[TrID] = (int)DF.pDt.DataTrHpMax[TrID];
        }
    }

    //==========针对技能的代码 大炮==============
    int 找出最扎堆的可攻击敌人Id(List<ScrEnemy_1CC> clsAbleAtkEnemy_list, List<ScrEnemy_1CC> cAllEnemys, float cBombRG)
    {
        // For each candidate, counts how many enemies lie within the blast radius of it and
        // returns the candidate index with the highest count.
        int[] ls_str = new int[clsAbleAtkEnemy_list.Count];
        for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
        {
            for (int j = 0; j < cAllEnemys.Count; j++)
            {
                if (Vector3.Distance(cAllEnemys[j].transform.position, clsAbleAtkEnemy_list[i].transform.position) <= cBombRG)
                {
                    ls_str[i]++;
                }
            }
        }
        return Utils.GetMaxID(ls_str);
    }
    int 根据攻速_敌人数分析出能射出多少箭(float cSP, int cEnemy数)
    {
        int ecs = cEnemy数;
        // Arrows = (int)(speed / (10 + speed / 6)), which stays below 6. For example, speed 60
        // gives 3 and speed 6 gives 0. The result is capped at the enemy count and then raised to
        // at least 1.
        int cmemy = (int)(cSP / (10f + (cSP / 6)));

        if (cmemy >= ecs)
        {
            cmemy = ecs;
        }

        if (cmemy <= 0)
        {
            cmemy = 1;
        }
        return cmemy;
    }


    public void LoadHpCur(double cHpCur)
    {
        // The heal text and effect play only when HP rises; a fall or an equal value just stores
        // the new HP.
        if (cHpCur > attr.HpCur)
        {
            UIManageCC.Instance.飙血ShowFloatingText(this.transform.position, "+" + (int)(cHpCur - attr.HpCur) + "", new Color(0f, 255f, 0f), 2.5f, true);
            var fx = ScrPoolManger.instance.OutPool("eff_回血", GameController.Instance.eff_center, 2);
            fx.transform.localScale = new Vector3(5, 5, 5);
            fx.transform.position = this.transform.position;
        }
        attr.HpCur = cHpCur;

        处理Tr着火表现((float)attr.HpCur, (float)attr.HpMax);
    }

    public void 处理Tr着火表现(float HpCur, float HpMax)
    {

        // At half HP or more the fire effect is hidden. Below that the flames scale by -3 × ratio
        // + 2, capped at 2, so a ratio of 0.4 gives 0.8 and 0.1 gives 1.7.
        if (HpCur / HpMax >= 0.5f)
        {
            this.transform.Find("eff_Tr_zhaohuo").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("eff_Tr_zhaohuo").gameObject.SetActive(true);
            Transform tff = this.transform.Find("eff_Tr_zhaohuo").Find("v3_1");
            float dsa = -3 * (HpCur / HpMax) + 2;
            if (dsa >= 2)
            {
                dsa = 2;
            }
            for (int i = 0; i < 5; i++)
            {
                tff.Find("fire" + i).localScale = new Vector3(dsa, dsa, dsa);
            }
        }

    }
    public void Set自愈阀(int cInt)
    {
        // A non-zero value turns on the timed self-heal in Update, scaled by this number.
        自愈阀 = cInt;
    }
    public void SetAttr(TempTowerAttr cAtt)
    {
        attr = cAtt;
        // Each new attribute set starts at full HP, which also resets the fire effect. A tower
        // type not listed below leaves TrID as it was.
        LoadHpCur(cAtt.HpMax);
        switch (attr.Type)
        {
            case TowerType.太阳塔: TrID = 0; break;
            case TowerType.魔法塔: TrID = 1; break;
            case TowerType.弓箭塔: TrID = 2; break;
            case TowerType.大炮塔: TrID = 3; break;
        }
    }
}
