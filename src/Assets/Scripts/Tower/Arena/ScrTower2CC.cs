/*
 * Drives one arena tower each frame: Update checks keyed timers from Utils, applies a growing
 * late-match HP drain, shows damage text, handles death and self-heal, and once the attack
 * cooldown ends collects living enemies in range for UpdateTrAtt. UpdateTrAtt picks targets by
 * tower type and calls OOSetHpCur on each one, which subtracts damage and credits the attacker's
 * DataAtk and DataDie. OOSetAttr is expected to run before Update, since it sets TrID, copies the
 * stats into Trdf and clears the opening and late-match timer keys. Timer keys join
 * gameObject.name with Family, so two towers sharing both would share timers.
 */
using MagicOnion;
using MagicOnion.Client;
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class ScrTower2CC : MonoBehaviour
{
    /// <summary>
    /// Picks the XuLi_image slot and the GameData.Tr自动回血阀 slot for this tower; OOSetAttr sets it
    /// from the tower type.
    /// </summary>
    public int TrID;

    public TrAttr Trdf = new TrAttr();

    public GameObject eff_center;
    public GameObject eff_太阳塔_Bubllet;
    public Transform 魔法塔头部;
    public GameObject eff_魔法塔_atk;
    public GameObject eff_魔法塔_hit;
    public GameObject eff_半藏_atk;
    public GameObject eff_jian_res_;
    public GameObject eff_大炮的atk;
    public GameObject eff_大炮hit;
    public Transform 大炮头部;
    public Transform 大炮头部_eff;
    public Image[] XuLi_image;

    /// <summary>
    /// Self-heal level; each heal restores 自愈阀 × 2.5% of HpMax, so level 2 with HpMax 1000 heals
    /// 50.
    /// </summary>
    public int 自愈阀;
    /// <summary>
    /// Set to 1 while HP is at 0; while set, Update stops before any cooldown or attack work.
    /// </summary>
    private int 能力被限制阀 = 0;



    /// <summary>
    /// Update only moves this forward after an attack fires, so the 10 ms gap applies only after
    /// attacks, not after the early returns.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;
    private const int timeSpanMs = 10;

    private float last_HP; // 记录上一次打印时的血量数值_飙血用
    private bool 延期掉血开启阀;
    private float 延期每次需要扣的血量;
    private void Update()
    {
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }

        // While this returns 0 or more, the tower does nothing at all, including the drain and
        // damage text.
        if (Utils.GetTimeDicByKey("TowerCC_JJC开场保护阀门" + this.gameObject.name + this.Trdf.Family, 7f,
                "剩余时间百分比") >= 0)
        {
            return;
        }

        // Once the 40-second key runs out it is deleted and the drain flag stays on for the rest
        // of the match.
        if (Utils.GetTimeDicByKey("TowerCC_JJC延期掉血机制" + this.gameObject.name + this.Trdf.Family, 40f,
                "剩余时间百分比") <= 0)
        {
            //最后40秒开启阀门
            Utils.GetTimeDicByKey("TowerCC_JJC延期掉血机制" + this.gameObject.name + this.Trdf.Family, 1, "删除key");
            this.延期掉血开启阀 = true;
        }

        if (this.延期掉血开启阀 == true && Utils.GetTimeDicByKey("TowerCC_JJC延期_每次_掉血" + this.gameObject.name + this.Trdf.Family, 1, "剩余时间百分比") <= 0)
        {
            Utils.GetTimeDicByKey("TowerCC_JJC延期_每次_掉血" + this.gameObject.name + this.Trdf.Family, 1, "删除key");
            // 先改扣血量
            this.延期每次需要扣的血量 += 1;

            // 后面业务逻辑
            this.Trdf.HpCur = this.Trdf.HpCur - this.Trdf.HpMax * 0.01f * this.延期每次需要扣的血量;
        }

        //首先进行飙血判断, 如果开启了飙血才进行业务. 并且检测当前阵营, 不同阵营赋予不同颜色.
        //参数细节(位置信息,返回的字符串,上色)
        if(JJCUIManagerCC.Instance.飙血toggle.isOn==true && Trdf.HpCur>0&& last_HP-Trdf.HpCur>0)
        {
            // Text shows only when HP fell since the last frame and is still above 0, so the
            // killing blow shows none. Family 0 gets one color and every other family gets the
            // other.
            if(Trdf.Family==0)
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(this.transform.position,"-"+(last_HP - Trdf.HpCur),new Color(255, 255, 0),Utils.飙血检测应该飙多大((int)(Trdf.HpCur - last_HP),(int)Trdf.HpMax));
            else
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(this.transform.position, "-" + (last_HP - Trdf.HpCur), new Color(255, 0, 0), Utils.飙血检测应该飙多大((int)(Trdf.HpCur - last_HP), (int)Trdf.HpMax));


        }
        // 赋值上一次血量给这次
        this.last_HP = Trdf.HpCur;



        // This is an else-if chain: a frame that clears the death flag skips self-heal, and
        // healing runs only for a living tower whose flag is already 0.
        if (Trdf.HpCur <= 0)
        {
            Trdf.HpCur = 0;
            能力被限制阀 = 1;
        }
        else if (Trdf.HpCur > 0 && 能力被限制阀 == 1)
        {
            能力被限制阀 = 0;
        }
        else if (自愈阀 != 0)
        {
            // The key is removed after healing, so each new query starts another 3-second wait.
            if (Utils.GetTimeDicByKey("自愈" + this.gameObject.name, 3.0f, "剩余时间") <= 0)
            {
                this.Trdf.HpCur += this.Trdf.HpMax * 自愈阀 * 0.025f;
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(this.transform.position,"自愈+"+(int)(this.Trdf.HpMax * 自愈阀 * 0.025f),new Color(0, 255, 0),1.5f);
                if (Utils.TimeDic.ContainsKey("自愈" + this.gameObject.name) == true)
                {
                    Utils.TimeDic.Remove("自愈" + this.gameObject.name);
                }
            }
        }



        if (能力被限制阀 == 1)
        {
            return;
        }


        

        // The cooldown length is 0.999 / AtkSP, for example about 0.5 s at AtkSP 2. The returned
        // value drives the charge bar as 1 − value.
        var cd阀 = Utils.GetTimeDicByKey("TowerCC_CD" + this.gameObject.name + this.Trdf.Family, (0.999f / Trdf.AtkSP), "剩余时间百分比");
        if (cd阀 > 0)
        {
            XuLi_image[TrID].fillAmount = 1 - cd阀;
            return;
        }
        List<ScrTower2CC> clsAbleAtkEnemy_list;//可以攻击的敌人表





        // Family 0 attacks eTr_z; every other family attacks pTr_z.
        var cEnemyTower_list =
            (Trdf.Family == 0) ? JJCManagerCC.Instance.eTr_z : JJCManagerCC.Instance.pTr_z;//当前这个 cMy.family 表示是tr_z 敌人的表

        clsAbleAtkEnemy_list = GetAbleAtkRGAims(this.transform, Trdf.AtkRG,
            (Trdf.Family == 0) ? JJCManagerCC.Instance.eTr_z : JJCManagerCC.Instance.pTr_z);
        if (clsAbleAtkEnemy_list.Count <= 0)
        {
            return;
        }

        UpdateTrAtt(clsAbleAtkEnemy_list, cEnemyTower_list);

        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// Keeps enemies whose distance is at most cRg, with the edge counting as in range, then drops
    /// those at 0 HP.
    /// </summary>
    public List<ScrTower2CC> GetAbleAtkRGAims(Transform cTrTransfrom, float cRg, List<ScrTower2CC> cTrEy_z)
    {
        var clsAbleAtkEnemy_list = cTrEy_z.Where
        (
            t =>
                cRg >= Vector3.Distance(t.transform.position, cTrTransfrom.position)
        ).ToList();

        // Walking backward keeps the remaining indices valid while RemoveAt shifts later items.
        for (int c = clsAbleAtkEnemy_list.Count - 1; c >= 0; c--)
        {
            if (clsAbleAtkEnemy_list[c].Trdf.HpCur <= 0)
            {
                clsAbleAtkEnemy_list.RemoveAt(c);
                continue;
            }
        }

        return clsAbleAtkEnemy_list;
    }


    #region hit业务

    private void 太阳塔Hit表演业务逻辑()
    {
        AudioManager.Instance.PlayAudioEffect("TrSunHit", 0.3f, 1f);
        GameObject i = GameObject.Instantiate(eff_太阳塔_Bubllet, transform);
        var atkRG = Trdf.AtkRG;
        // Scales the effect to the attack range so it covers the same area the sun tower damages.
        i.transform.localScale = new Vector3(atkRG, atkRG, atkRG);
    }


    public void OOSetHpCur(ScrTower2CC cEyTower2CC)
    {
        // A dead target takes no further hits, so DataDie counts only the hit that brings HP to 0.
        if (Trdf.HpCur <= 0)
        {
            return;
        }

        // Damage comes from the attacker's skills and AtkAA together with this tower's HpMax.
        var newHurt = GameData.计算伤害加持BySkJJC(cEyTower2CC.Trdf.SkIds, cEyTower2CC.Trdf.AtkAA,
            (int) Trdf.HpMax);
        Trdf.HpCur -= newHurt;
        cEyTower2CC.Trdf.DataAtk += newHurt;
        GameData.返回给释放者的效果BySkJJC(cEyTower2CC);
        GameData.GetTr反噬效果的Bl_BySkJJC(this, cEyTower2CC);

        if (Trdf.HpCur <= 0)
        {
            Trdf.HpCur = 0;
            cEyTower2CC.Trdf.DataDie += 1;
            GameData.复活执着业务逻辑(this);
        }
    }

    #endregion

    /// <summary>
    /// Maps the four known types to TrID 0–3; any other type leaves TrID as it was.
    /// </summary>
    public void OOSetAttr(TrAttr cAtt)
    {
        switch (cAtt.Type)
        {
            case TowerType.太阳塔:
                TrID = 0;
                break;
            case TowerType.魔法塔:
                TrID = 1;
                break;
            case TowerType.弓箭塔:
                TrID = 2;
                break;
            case TowerType.大炮塔:
                TrID = 3;
                break;
        }

        Trdf.Type = cAtt.Type;
        Trdf.Family = cAtt.Family;
        Trdf.HpMax = cAtt.HpMax;
        Trdf.HpCur = cAtt.HpCur;
        Trdf.AtkAA = cAtt.AtkAA;
        Trdf.AtkSP = cAtt.AtkSP;
        // Range gets a flat 2 added, so a base of 10 becomes 12.
        Trdf.AtkRG = cAtt.AtkRG + 2;
        Trdf.SkIds = cAtt.SkIds;

        if (Utils.YFHaveSkId(15001, Trdf.SkIds) == true)
        {
            // Sets the shared per-type slot in GameData, not this tower's own 自愈阀.
            GameData.Tr自动回血阀[TrID] = 1;
        }


        if (Utils.YFHaveSkId(13001, Trdf.SkIds) == true)
        {
            int skLv = Utils.GetSkLv(13001, Trdf.SkIds);
            var blValue = Utils.GetBlByLv(skLv, new float[] { 0.9f, 0.8f, 0.4f });
            // Both values get the same factor, so the HP ratio stays the same.
            Trdf.HpMax *= blValue;
            Trdf.HpCur *= blValue;
        }




        if (Trdf.AtkSP >= 10)
        {
            XuLi_image[TrID].fillAmount = 0;
        }

        // Removes any entries left under these two keys from an earlier setup of this tower and
        // family.
        Utils.GetTimeDicByKey("TowerCC_JJC延期掉血机制" + this.gameObject.name + this.Trdf.Family, 1, "删除key");
        Utils.GetTimeDicByKey("TowerCC_JJC开场保护阀门" + this.gameObject.name + this.Trdf.Family, 1, "删除key");
    } 

    /// <summary>
    /// 业务核心
    /// </summary>
    /// <param name="clsAbleAtkEnemy_list"></param>
    /// <param name="cAllEyList"></param>
    void UpdateTrAtt(List<ScrTower2CC> clsAbleAtkEnemy_list, List<ScrTower2CC> cAllEyList)
    {

        // Deleting the cooldown key makes the next cooldown check start a new wait.
        Utils.GetTimeDicByKey("TowerCC_CD" + this.gameObject.name + this.Trdf.Family, 1f, "删除key");

        int aJJC = 1;
        // aJJC is the number of targets per shot; only the magic and arrow branches use it.
        aJJC = GameData.JCZX_分裂箭_业务逻辑(Trdf.SkIds);
        GameData.JCZX_辐照_业务逻辑JJC(TrID, this.Trdf.Family);
        if (Trdf.Type == TowerType.太阳塔)
        {
            太阳塔Hit表演业务逻辑();
            // The sun tower hits every enemy in range.
            for (var i = 0; i < clsAbleAtkEnemy_list.Count; i++)
            {
                clsAbleAtkEnemy_list[i].OOSetHpCur(this);
            }
        }
        else if (Trdf.Type == TowerType.魔法塔)
        {
            AudioManager.Instance.PlayAudioEffect("TrManaHit", 0.15f, 1f);

            // The parameters are swapped in the comparer, so the farthest enemies come first.
            clsAbleAtkEnemy_list.Sort((b, a) =>
                Vector3.Distance(a.gameObject.transform.position, this.transform.position).CompareTo(
                    Vector3.Distance(b.gameObject.transform.position, this.transform.position)));
            GameObject.Instantiate(eff_魔法塔_atk, 魔法塔头部.transform);
            // Limits aJJC to the number of enemies, so the loop below cannot read past the list.
            if (clsAbleAtkEnemy_list.Count <= aJJC)
            {
                aJJC = clsAbleAtkEnemy_list.Count;
            }

            for (int q = 0; q < aJJC; q++)
            {
                GameObject go = GameObject.Instantiate(eff_魔法塔_hit, eff_center.transform);
                go.transform.position = new Vector3(clsAbleAtkEnemy_list[q].gameObject.transform.position.x, 0.5f,
                    clsAbleAtkEnemy_list[q].gameObject.transform.position.z);
                clsAbleAtkEnemy_list[q].OOSetHpCur(this);
            }
        }
        else if (Trdf.Type == TowerType.弓箭塔)
        {
            AudioManager.Instance.PlayAudioEffect("TrArrowHit", 0.2f, 2f);
            GameObject.Instantiate(eff_半藏_atk).transform.position = eff_jian_res_.transform.position;

            // Arrow volleys come from attack speed and enemy count; there are jian_相同目标数 × aJJC
            // arrows in total, each aimed at a random enemy in range.
            int jian_相同目标数 = 根据攻速_敌人数分析出能射出多少箭(Trdf.AtkSP, clsAbleAtkEnemy_list.Count);
            GameObject[] Jian_gogo = new GameObject[jian_相同目标数];

            for (int q_jian_相同目标数 = 0; q_jian_相同目标数 < jian_相同目标数;q_jian_相同目标数++)
            {
                for (int q = 0; q < aJJC; q++)
                {
                    // The same slot is written on each inner pass; a null from the pool skips that
                    // arrow.
                    Jian_gogo[q_jian_相同目标数] = ScrPoolManger.instance.OutPool("eff_jian_re_2");
                    if (Jian_gogo[q_jian_相同目标数] != null)
                    {
                        // 目标随机性
                        Jian_gogo[q_jian_相同目标数].transform.SetParent(eff_jian_res_.transform);
                        Jian_gogo[q_jian_相同目标数].transform.position = eff_jian_res_.transform.position;
                        Jian_gogo[q_jian_相同目标数].GetComponent<ScrEffjianCC_2>().SetJian所有属性_新建(clsAbleAtkEnemy_list[Utils.GetR(0,clsAbleAtkEnemy_list.Count)].transform, cAllEyList, this);
                    }
                }
            }
        }
        else if (Trdf.Type == TowerType.大炮塔)
        {
            AudioManager.Instance.PlayAudioEffect("TrCannonHit", 0.4f, 1f);
            // This sorts in ascending order, so index 0 is the nearest enemy, and the cannon aims
            // at it.
            clsAbleAtkEnemy_list.Sort((a, b) =>
                Vector3.Distance(a.gameObject.transform.position, this.transform.position).CompareTo(
                    Vector3.Distance(b.gameObject.transform.position, this.transform.position)));
            大炮头部.LookAt(clsAbleAtkEnemy_list[0].transform.position);
            GameObject.Instantiate(eff_大炮的atk, 大炮头部_eff.transform);
            GameObject go = GameObject.Instantiate(eff_大炮hit, eff_center.transform);
            go.transform.SetPositionAndRotation(new Vector3(clsAbleAtkEnemy_list[0].transform.position.x, 0,
                clsAbleAtkEnemy_list[0].transform.position.z), Quaternion.Euler(0, 0, 0));
            // Splash damages every enemy in the full opposing list within 20 units of the nearest
            // target, even ones outside this tower's own range. Dead ones are skipped inside
            // OOSetHpCur.
            for (int q = 0; q < cAllEyList.Count; q++)
            {
                if (Vector3.Distance(clsAbleAtkEnemy_list[0].transform.position, cAllEyList[q].transform.position) <= 20)
                {
                    cAllEyList[q].OOSetHpCur(this);
                }
            }
        }
    }

    /// <summary>
    /// 简简单单核心我是硬编码
    /// </summary>
    int 根据攻速_敌人数分析出能射出多少箭(float cSP,int cEnemy数)
    {
        var ab = cEnemy数;
        // The divisor grows with speed, so the result stays below 6. For example, cSP 6 gives
        // 0.545 → 0, cSP 30 gives 30/15 = 2, and cSP 60 gives 60/20 = 3.
        var a =(int)(cSP / (10+cSP / 6f));
        if (a >= ab)
        {
           // Caps the volley count at the number of enemies in range.
           a= ab;
        }

        if (a <= 0)
        {
            // At least one volley always fires, even when the speed formula gives 0.
            a = 1;
        }

        return a;
    }
}
