/*
 * Holds game-wide state and rules for four towers: item and skill text in the current language,
 * backpack rebuilding, spending stat points, changing tower HP, turning account data into derived
 * combat stats, and per-hit skill effects for the main, XHQ and JJC modes. Most methods read or
 * write DF.playerData (points, levels, current HP) and DF.pDt (derived maxima and skill lists).
 * Every point change rebuilds DF.pDt through LoadingPDtByTCP, and the HP helpers clamp against
 * DF.pDt, so DF.pDt must be built before any HP method runs. Many values carry a shadow copy
 * offset by 999; when a pair drifts apart, GameManager.Instance.FreezeAC is called.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using ZendaNix;

public static class GameData
{
    /// <summary>
    /// 连续死亡数
    /// </summary>
    private static int 摆动死亡累计数 = 0;
    public static bool 处于等待初始化流程中 = false;
    /// <summary>
    /// Skills and items are both looked up through GetData and both come back as IteamData records,
    /// so the name, info, icon and English fields read below are shared by the two kinds.
    /// </summary>
    public static SkillDataMangeer skillDataManager = new SkillDataMangeer();    // 技能 数据 AT管理器
    public static IteamDataMangeer iteamDataManager = new IteamDataMangeer();    // 物品 数据 AT管理器
    public static string version = "1.0.1";     //版本号
    public static int[] Tr自动回血阀 = new int[4];
    public static bool 服务器发送数据开始阀 = false;
    public static float 发送数据后倒计时 = 100000000f;
    /// <summary>
    /// Built once, when the class is first initialised: four entries, each a coloured title line
    /// followed by a description, both taken from Singleton&lt;TextDataManger&gt;. Because this is
    /// a static field initialiser, the text stays in whatever language was active at that moment
    /// and is not rebuilt afterwards.
    /// </summary>
    public static string[] 塔的介绍 = new string[]
    {
        "<color=#CAFF00ff>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(135) + "</color>\n " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(26),
        "<color=#CAFF00ff>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(136) + "</color>\n " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(30),
        "<color=#CAFF00ff>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(137) + "</color>\n " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(28),
        "<color=#CAFF00ff>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(138) + "</color>\n " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(32)
    };

    public static int tid; // 用户ID

    /// <summary>
    /// 根据服务器发来的物品列表刷新背包
    /// </summary>
    /// <param name="info"></param>
    public static void UpdateBPDic(string info,string nums)
    {
        // Rebuilds the backpack from two parallel ';'-separated lists: info "3;7" with nums "1;5"
        // gives item 3 with count 1 and item 7 with count 5. The dictionary is cleared first, so
        // an empty or null info leaves an empty backpack. Every piece must parse as int, nums
        // needs at least as many pieces as info, and a repeated ID makes Dictionary.Add throw.
        DF.bpItemDataDic.Clear();
        if (!string.IsNullOrEmpty(info))
        {
            // char.Parse(";") yields the single separator character; a trailing ';' would leave an
            // empty piece, which int.Parse rejects.
            int[] tempArr = Array.ConvertAll<string, int>(info.Split(char.Parse(";")), s => int.Parse(s));
            int[] tempNumArr = Array.ConvertAll<string, int>(nums.Split(char.Parse(";")), s => int.Parse(s));
            for (int i = 0; i < tempArr.Length; i++)
            {
                DF.bpItemDataDic.Add(tempArr[i], new ATM.Iteam() { iteamID = tempArr[i], count = tempNumArr[i] });
            }
        }
        // Runs on every path, including the empty one, so whatever DisposeBackPackInfo derives
        // from DF.bpItemDataDic matches the rebuilt contents.
        ATM.ATMTools.DisposeBackPackInfo();
    }
    public static void UpdateBPDic(Dictionary<int, int> ItemDic)
    {
        // Same rebuild as the string overload but from an ID-to-count map. Null clears the
        // backpack, and map keys are unique, so Add cannot collide after the Clear.
        DF.bpItemDataDic.Clear();
        if (ItemDic != null)
        {
            foreach(var tempItemInfo in ItemDic)
            {
                DF.bpItemDataDic.Add(tempItemInfo.Key, new ATM.Iteam() { iteamID = tempItemInfo.Key, count = tempItemInfo.Value });
            }
        }
        ATM.ATMTools.DisposeBackPackInfo();
    }



    /// <summary>
    /// 物品数据解析流程
    /// </summary>
    /// <param name="itemID"></param>
    public static void IteamDataAnalysis(int itemID)
    {
        // Adds one unit of itemID to the main backpack and shows a HUD line made of text entry 7
        // plus the item's localised name. itemID must exist in iteamDataManager: for an unknown ID
        // GetIteamNameAndDesc returns null, and indexing it stops the method before the count
        // changes.
        List<string> nameAndDesc = GameData.GetIteamNameAndDesc(itemID);
        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(7) + nameAndDesc[0]);
        // A new ID starts at count 1. An existing one is incremented in place on the ATM.Iteam
        // object already held in the dictionary.
        if (DF.bpItemDataDic.ContainsKey(itemID))
        {
            DF.bpItemDataDic[itemID].count += 1;
        }
        else
        {
            DF.bpItemDataDic.Add(itemID, new ATM.Iteam() { iteamID = itemID, count = 1 });
        }
        ATM.ATMTools.DisposeBackPackInfo();
    }
    public static void IteamDataAnalysisXHQ(int itemID, bool 是否展现hud = true)
    {
        // Same steps as IteamDataAnalysis, but for the separate DF.bpItemDataDicXHQ backpack and
        // its own DisposeBackPackInfoXHQ refresh. The flag can suppress the HUD line, but the name
        // lookup still runs first and so still needs a known itemID.
        List<string> nameAndDesc = GameData.GetIteamNameAndDesc(itemID);
        if (是否展现hud)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(7) + nameAndDesc[0]);
        }
        if (DF.bpItemDataDicXHQ.ContainsKey(itemID))
        {
            DF.bpItemDataDicXHQ[itemID].count += 1;
        }
        else
        {
            DF.bpItemDataDicXHQ.Add(itemID, new ATM.Iteam() { iteamID = itemID, count = 1 });
        }
        ATM.ATMTools.DisposeBackPackInfoXHQ();
    }


    /// <summary>
    /// 获取技能图标
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public static string GetSkillIcon(int skillId)
    {
        // An unknown skill logs an error and yields string.Empty rather than null, so callers
        // always receive a string, possibly empty.
        IteamData skillData = GameData.skillDataManager.GetData(skillId);
        if (skillData != null)
        {
            return skillData.Icon;
        }
        Debug.LogError("不存在此技能：" + skillId);
        return string.Empty;
    }

    /// <summary>
    /// 获取物品图标
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public static string GetIteamIcon(int propID)
    {
        // Same as GetSkillIcon for items: unknown IDs are logged as errors and give string.Empty.
        IteamData iteamData = GameData.iteamDataManager.GetData(propID);
        if (iteamData != null)
        {
            return iteamData.Icon;
        }
        Debug.LogError("不存在此物品：" + propID);
        return string.Empty;
    }

    /// <summary>
    /// 获取技能名称和技能描述
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public static List<string> GetSkillNameAndDesc(int skillId)
    {
        // The result has two elements: [0] name and [1] description. DF.language 0 selects Name
        // and Info; any other value selects the English fields. An unknown skill logs an error and
        // returns null, so callers must check before indexing.
        List<string> nameAndDesc = new List<string>();
        IteamData skillData = GameData.skillDataManager.GetData(skillId);
        if (skillData != null)
        {
            switch (DF.language)
            {
                case 0:
                    nameAndDesc.Add(skillData.Name);
                    nameAndDesc.Add(skillData.Info);
                    break;
                default:
                    nameAndDesc.Add(skillData.EnglishName);
                    nameAndDesc.Add(skillData.EnglishInfo);
                    break;
            }
            return nameAndDesc;
        }
        Debug.LogError("不存在此技能：" + skillId);
        return null;
    }

    /// <summary>
    /// 获取物品名称和物品描述
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public static List<string> GetIteamNameAndDesc(int propID)
    {
        // Same shape as GetSkillNameAndDesc for items, except that a missing item is only logged
        // as a warning. The null return still has to be handled by callers.
        List<string> nameAndDesc = new List<string>();
        IteamData iteamData = GameData.iteamDataManager.GetData(propID);
        if (iteamData != null)
        {
            switch (DF.language)
            {
                case 0:
                    nameAndDesc.Add(iteamData.Name);
                    nameAndDesc.Add(iteamData.Info);
                    break;
                default:
                    nameAndDesc.Add(iteamData.EnglishName);
                    nameAndDesc.Add(iteamData.EnglishInfo);
                    break;
            }
            return nameAndDesc;
        }
        Debug.LogWarning("不存在此物品：" + propID);
        return null;
    }

    /// <summary>
    /// 获取物品名称
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public static string GetIteamName(int propID)
    {
        // IDs of 0 or below mean an empty slot and return the literal "无" without a lookup. For
        // other IDs, language 0 gives Name, and 1 or any other value gives EnglishName. The
        // looked-up record is used directly, so the ID must exist.
        if (propID <= 0)
        {
            return "无";
        }
        IteamData iteamData = GameData.iteamDataManager.GetData(propID);

        switch (DF.language)
        {
            case 0:
                return iteamData.Name;
            case 1:
                return iteamData.EnglishName;
        }
        return iteamData.EnglishName;
    }

    /// <summary>
    /// 获取物品的稀有度
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public static int GetIteamRarity(int propID)
    {
        // Only exactly 0 is treated as empty and returns rarity 0. Every other ID, negatives
        // included, goes to the lookup, and its record must exist.
        if (propID == 0)
        {
            return 0;
        }
        IteamData iteamData = GameData.iteamDataManager.GetData(propID);
        return iteamData.Rarity;
    }

    /// <summary>
    /// 获取物品的类型
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public static int GetIteamType(int propID)
    {
        // Same guard as GetIteamRarity: only 0 short-circuits to type 0, and any other ID must
        // resolve to a record.
        if (propID == 0)
        {
            return 0;
        }
        IteamData iteamData = GameData.iteamDataManager.GetData(propID);
        return iteamData.Type;
    }


    /// <summary>
    /// 获取物品的描述
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public static string GetIteamDesc(int propID)
    {
        // No empty-ID guard here, so the record must exist. Language 0 returns Info; any other
        // value returns EnglishInfo.
        IteamData iteamData = GameData.iteamDataManager.GetData(propID);
        switch (DF.language)
        {
            case 0:
                return iteamData.Info;
            case 1:
                return iteamData.EnglishInfo;
        }
        return iteamData.EnglishInfo;
    }

    /// <summary>
    /// 获取技能的描述
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public static string GetSkillDesc(int skillId)
    {
        // The skill record must exist. Language 0 returns Info; any other value returns
        // EnglishInfo.
        IteamData skillData = GameData.skillDataManager.GetData(skillId);
        switch (DF.language)
        {
            case 0:
                return skillData.Info;
            case 1:
                return skillData.EnglishInfo;
        }
        return skillData.EnglishInfo;
    }

    /// <summary>
    /// 获取技能的名称
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public static string GetSkillName(int skillId)
    {
        // The skill record must exist. Language 0 returns Name; any other value returns
        // EnglishName.
        IteamData skillData = GameData.skillDataManager.GetData(skillId);
        switch (DF.language)
        {
            case 0:
                return skillData.Name;
            case 1:
                return skillData.EnglishName;
        }
        return skillData.EnglishName;
    }

    /// <summary>
    /// 添加等级
    /// </summary>
    /// <param name="cTrID"></param>
    /// <param name="cValue"></param>
    public static void AddLever(int cTrID, int cValue)
    {
        // Raises the level by cValue, then calls all four point helpers with the same cValue.
        // SpotSurplus therefore drops by 4 × cValue in total, the upgrade sound plays four times,
        // and DF.pDt is rebuilt four times. AddHpSpot runs first, so its heal is clamped against a
        // maximum that already includes the new HP points.
        DF.playerData.Lever[cTrID] += cValue;

        AddHpSpot(cTrID, cValue);
        AddAttSpot(cTrID, cValue);
        AddAttSPSpot(cTrID, cValue);
        AddAttRGSpot(cTrID, cValue);
    }

    /// <summary>
    /// Same piecewise curve as RGAddNum, but it reads the point count from
    /// cPlayData.AttRGSpot[cTrId] instead of taking it as an argument. Tower IDs outside 0–3 fall
    /// through to 0.
    /// </summary>
    public static float RGAddNum_old(int cTrId, ATM.PlayerData cPlayData)
    {
        switch (cTrId)
        {
            case 0:
                if (cPlayData.AttRGSpot[cTrId] <= 1) { return 0.1f; }
                else if (cPlayData.AttRGSpot[cTrId] == 2) { return 0.2f; }
                else if (cPlayData.AttRGSpot[cTrId] == 3) { return 0.3f; }
                else if (cPlayData.AttRGSpot[cTrId] == 4) { return 0.35f; }
                else { return (float)Math.Log10(cPlayData.AttRGSpot[cTrId]) * 0.5f + cPlayData.AttRGSpot[cTrId] * 0.0035f; }
            case 1:
                if (cPlayData.AttRGSpot[cTrId] <= 1) { return 0.1f; }
                else if (cPlayData.AttRGSpot[cTrId] == 2) { return 0.3f; }
                else if (cPlayData.AttRGSpot[cTrId] == 3) { return 0.4f; }
                else if (cPlayData.AttRGSpot[cTrId] == 4) { return 0.6f; }
                else { return (float)Math.Log10(cPlayData.AttRGSpot[cTrId]) * 1.0f + cPlayData.AttRGSpot[cTrId] * 0.015f; }
            case 2:
                if (cPlayData.AttRGSpot[cTrId] <= 1) { return 0.2f; }
                else if (cPlayData.AttRGSpot[cTrId] == 2) { return 0.4f; }
                else if (cPlayData.AttRGSpot[cTrId] == 3) { return 0.5f; }
                else if (cPlayData.AttRGSpot[cTrId] == 4) { return 0.7f; }
                else { return (float)Math.Log10(cPlayData.AttRGSpot[cTrId]) * 1.0f + cPlayData.AttRGSpot[cTrId] * 0.045f; }
            case 3:
                if (cPlayData.AttRGSpot[cTrId] <= 1) { return 0.1f; }
                else if (cPlayData.AttRGSpot[cTrId] == 2) { return 0.2f; }
                else if (cPlayData.AttRGSpot[cTrId] == 3) { return 0.35f; }
                else if (cPlayData.AttRGSpot[cTrId] == 4) { return 0.4f; }
                else { return (float)Math.Log10(cPlayData.AttRGSpot[cTrId]) * 0.5f + cPlayData.AttRGSpot[cTrId] * 0.012f; }
        }
        return 0;
    }
    /// <summary>
    /// Maps range points to a range value for tower kinds 0–3. A fixed table covers 1 to 4 points;
    /// anything ≤ 1, including 0 and negatives, uses the first entry. From 5 points on, the value
    /// is log10(points) × a + points × b. Example for tower 0 with 10 points: log10(10) × 0.5 + 10
    /// × 0.0035 = 0.535. Any other tower ID returns 0.
    /// </summary>
    public static float RGAddNum(int cTrId, int cRGspot)
    {
        switch (cTrId)
        {
            // Tower 0 at 5 points: log10(5) × 0.5 + 5 × 0.0035 ≈ 0.3495 + 0.0175 = 0.367, just
            // above the 0.35 table value for 4 points.
            case 0:
                if (cRGspot <= 1) { return 0.1f; }
                else if (cRGspot == 2) { return 0.2f; }
                else if (cRGspot == 3) { return 0.3f; }
                else if (cRGspot == 4) { return 0.35f; }
                else { return (float)Math.Log10(cRGspot) * 0.5f + cRGspot * 0.0035f; }
            // Tower 1 at 5 points: log10(5) × 1.0 + 5 × 0.015 ≈ 0.699 + 0.075 = 0.774, rising from
            // the 0.6 table value at 4 points.
            case 1:
                if (cRGspot <= 1) { return 0.1f; }
                else if (cRGspot == 2) { return 0.3f; }
                else if (cRGspot == 3) { return 0.4f; }
                else if (cRGspot == 4) { return 0.6f; }
                else { return (float)Math.Log10(cRGspot) * 1.0f + cRGspot * 0.015f; }
            // Tower 2 has the largest linear term: at 20 points, log10(20) + 20 × 0.045 ≈ 1.301 +
            // 0.9 = 2.201.
            case 2:
                if (cRGspot <= 1) { return 0.2f; }
                else if (cRGspot == 2) { return 0.4f; }
                else if (cRGspot == 3) { return 0.5f; }
                else if (cRGspot == 4) { return 0.7f; }
                else { return (float)Math.Log10(cRGspot) * 1.0f + cRGspot * 0.045f; }
            // Tower 3 at 5 points: log10(5) × 0.5 + 5 × 0.012 ≈ 0.3495 + 0.06 = 0.4095, barely
            // above the 0.4 table value at 4 points.
            case 3:
                if (cRGspot <= 1) { return 0.1f; }
                else if (cRGspot == 2) { return 0.2f; }
                else if (cRGspot == 3) { return 0.35f; }
                else if (cRGspot == 4) { return 0.4f; }
                else { return (float)Math.Log10(cRGspot) * 0.5f + cRGspot * 0.012f; }
        }
        return 0;
    }



    /// <summary>
    /// 单独为血量点 添加 点数
    /// </summary>
    /// <param name="cTrID"></param>
    /// <param name="cValue"></param>
    public static void AddHpSpot(int cTrID, int cValue)
    {
        // Adds HP points and rewrites the shadow as points + 999, the pairing that LoadingPDtByTCP
        // checks. For example, 7 points give a shadow of 1006, and 7 − 1006 + 999 = 0, well inside
        // the tolerance of 5.
        DF.playerData.HpSpot[cTrID] += cValue;
        DF.playerData.HpSpot_yg[cTrID] = DF.playerData.HpSpot[cTrID] + 999;

        Debug.Log(" AddHpSpot   DF.playerData.SpotSurplus[cTrID] = " + DF.playerData.SpotSurplus[cTrID]);
        // The spendable surplus and its shadow both drop by cValue, so the gap between them, and
        // with it the consistency check, stays unchanged.
        DF.playerData.SpotSurplus[cTrID] += -cValue;
        DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
        AudioManager.Instance.PlayAudioEffect("升级音效", 0.3f, 2);
        // DF.pDt is rebuilt before the heal below so that AddHpCur clamps against the new maximum.
        // In the reverse order the heal would be capped at the old maximum. The heal is cValue ×
        // the tower's HP-per-point value, truncated to int.
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData);
        GameData.AddHpCur(cTrID, (int)(cValue * DataConfig.TrUpHpAddNum[cTrID]));
    }

    /// <summary>
    /// 单独为 攻击 添加 点数
    /// </summary>
    /// <param name="cTrID"></param>
    /// <param name="cValue"></param>
    public static void AddAttSpot(int cTrID, int cValue)
    {
        // Same pattern as AddHpSpot, applied to attack points: raise the points, set the +999
        // shadow, lower the surplus and its shadow, play the sound and rebuild DF.pDt. There is no
        // HP change.
        DF.playerData.AttSpot[cTrID] += cValue;
        DF.playerData.AttSpot_yg[cTrID] = DF.playerData.AttSpot[cTrID] + 999;
        DF.playerData.SpotSurplus[cTrID] += -cValue;
        DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
        AudioManager.Instance.PlayAudioEffect("升级音效", 0.3f, 2);
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData);
    }
    /// <summary>
    /// 单独为 攻击速度 添加 点数
    /// </summary>
    /// <param name="cTrID"></param>
    /// <param name="cValue"></param>
    public static void AddAttSPSpot(int cTrID, int cValue)
    {
        // Attack-speed version of the same pattern. The rebuilt DF.pDt also re-evaluates the
        // speed-to-attack conversion and the tower 2 idle effects.
        DF.playerData.AttSPSpot[cTrID] += cValue;
        DF.playerData.AttSPSpot_yg[cTrID] = DF.playerData.AttSPSpot[cTrID] + 999;
        DF.playerData.SpotSurplus[cTrID] += -cValue;
        DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
        AudioManager.Instance.PlayAudioEffect("升级音效", 0.3f, 2);
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData);
    }

    /// <summary>
    /// 单独为 攻击范围 添加 点数
    /// </summary>
    /// <param name="cTrID"></param>
    /// <param name="cValue"></param>
    public static void AddAttRGSpot(int cTrID, int cValue)
    {
        // Range version of the same pattern. The range points feed RGAddNum through Utils.加点膨胀
        // during the rebuild.
        DF.playerData.AttRGSpot[cTrID] += cValue;
        DF.playerData.AttRGSpot_yg[cTrID] = DF.playerData.AttRGSpot[cTrID] + 999;
        DF.playerData.SpotSurplus[cTrID] += -cValue;
        DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
        AudioManager.Instance.PlayAudioEffect("升级音效", 0.3f, 2);
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData);
    }

    /// <summary>
    /// 增加 某个 塔的 当前血数值
    /// </summary>
    public static void AddHpCur(int cTrID, int cValue)
    {
        // Only towers 0–3 are handled; any other ID returns without a change.
        if (cTrID < 0 || cTrID > 3) { return; }
        // Reads a timer entry under the key "绝对防御_" through Utils.GetTimeDicByKey, passing
        // DF.零度防御倒计时 as the value argument. The result decides whether the zero-degree defence
        // still holds.
        float 记忆死神时间 = Utils.GetTimeDicByKey("绝对防御_", DF.零度防御倒计时, "倒计时");
  

        // While the countdown is positive and the timer value is 0 or more, every change is
        // blocked, heals included. Only the floating text appears, and HP is untouched.
        if (DF.零度防御倒计时 > 0 && 记忆死神时间 >= 0)
        {
            UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[cTrID].transform.position, "零度防御", new Color(0, 55, 155), 4.5f);
            return;
        }
        // The branch above already returns for timer values ≥ 0, so this reset only runs when the
        // timer value is negative. It zeroes the countdown so that later calls skip both checks.
        if (DF.零度防御倒计时 > 0 && 记忆死神时间 <= 0)
        {
            DF.零度防御倒计时 = 0;
        }
        
        // Zero and negative values pass through the skill-based damage filter; positive heals skip
        // it. The filter returns a float, which is truncated to int here.
        if (cValue <= 0f)
        {
            cValue = (int)GameData.计算Tr受伤效果(cTrID, cValue);
        }

        // DataTrHpMax_yg is stored as DataTrHpMax + HpMax_ygPwNum, so this difference is 0 when
        // the pair agrees. A drop of 10 or more calls FreezeAC, and the method carries on
        // afterwards.
        if (DF.pDt.DataTrHpMax_yg[cTrID] - DF.pDt.HpMax_ygPwNum[cTrID] - DF.pDt.DataTrHpMax[cTrID] <= -10)
        {
            Debug.LogError("外挂处理 = 6");
            GameManager.Instance.FreezeAC();
        }

        // Early-wave guard: while DataBoNum is 4 or less, any single hit of at least a tenth of
        // current HP is cancelled. Example: HpCur 1000 and cValue −150 give 150 ≥ 100, so cValue
        // becomes 0; a −90 hit still lands.
        if(DF.playerData.DataBoNum <= 4 && -cValue >=  DF.playerData.HpCur[cTrID] /10)
        {
            cValue = 0;
        }

        // Only the upper bound is enforced: HP is capped at DataTrHpMax but can fall below zero.
        DF.playerData.HpCur[cTrID] += cValue;

        if (DF.playerData.HpCur[cTrID] >= DF.pDt.DataTrHpMax[cTrID])
        {
            DF.playerData.HpCur[cTrID] = DF.pDt.DataTrHpMax[cTrID];
        }

        // Both the tower object and the right-hand panel bar are refreshed. The panel uses the
        // ratio from GetTrHpBl, which is clamped at 0.
        ScrTrManageCC.Instance.Tr_z[cTrID].LoadHpCur(DF.playerData.HpCur[cTrID]);
        ScrUIRightPanle.Instance.Set某个塔的HPCurUI(cTrID ,GetTrHpBl(cTrID));
    }


    public static void Add_百分比_HpCur(int cTrID, float cValue)
    {
        // Scales current HP by cValue rather than adding a percentage: 1.2 raises 500 to 600, and
        // 0.5 halves it. The result is capped at the maximum but has no lower bound, and only the
        // tower object is refreshed, not the right panel.
        DF.playerData.HpCur[cTrID] = DF.playerData.HpCur[cTrID] * cValue;

        if (DF.playerData.HpCur[cTrID] > DF.pDt.DataTrHpMax[cTrID])
        {
            DF.playerData.HpCur[cTrID] = DF.pDt.DataTrHpMax[cTrID];
        }
        ScrTrManageCC.Instance.Tr_z[cTrID].LoadHpCur(DF.playerData.HpCur[cTrID]);
    }


    /// <summary>
    /// 设置 4个塔的初始 血量 等于最大值
    /// </summary>
    public static void Set4个塔初始TrHpCur_z()
    {
        // Fills all four towers to full. DF.pDt must already hold the maxima, so this runs after
        // LoadingPDtByTCP has been stored.
        for (int i = 0; i < 4; i++)
        {
            DF.playerData.HpCur[i] = DF.pDt.DataTrHpMax[i];
            ScrTrManageCC.Instance.Tr_z[i].LoadHpCur(DF.playerData.HpCur[i]);
        }
    }

    /// <summary>
    /// 获取 4个塔的 当前血量比例
    /// </summary>
    public static double[] GetTrHpBl_z()
    {
        // Computes the ratio HpCur / DataTrHpMax for each tower and raises negatives to 0. Values
        // above 1 are not clipped here.
        double[] blArr = new double[4];
        for (int i = 0; i < 4; i++)
        {
            blArr[i] = DF.playerData.HpCur[i] / DF.pDt.DataTrHpMax[i];
            if (blArr[i] <= 0) { blArr[i] = 0; }
        }
        return blArr;
    }

    /// <summary>
    /// 获取 某个塔的 当前血量比例
    /// </summary>
    public static double GetTrHpBl(int cTrID)
    {
        // Single-tower form of GetTrHpBl_z with the same clamp at 0. AddHpCur and the radiation
        // heal use it to drive the panel bar.
        double bl = DF.playerData.HpCur[cTrID] / DF.pDt.DataTrHpMax[cTrID];
        if (bl <= 0) { bl = 0; }
        return bl;
    }

    /// <summary>
    /// 获取 升级需要的  金币数
    /// </summary>
    /// <param name="cValue"></param>
    public static int Get升级需要的金币(int cValue)
    {
        // A level of 105 or more calls FreezeAC, but the cost is still computed and returned.
        if(cValue >= 105)
        {
            Debug.LogError("外挂处理 = 7");
            GameManager.Instance.FreezeAC();
        }
        // The cost is cValue⁴ / 3 in integer division plus 10 × cValue. Level 10 gives 10000 / 3 =
        // 3333, plus 100, for 3433. The product is an int, and cValue⁴ stays below int.MaxValue up
        // to 215.
        return cValue * cValue * cValue * cValue / 3 + 10 * cValue;
    }


    /// <summary>
    /// 添加  杀怪数
    /// </summary>
    /// <param name="cTrID"></param>
    /// <param name="cValue"></param>
    public static void AddDataTrDeathEnemy(int cTrID, int cValue)
    {
        // Kill counts are added only for IDs 0–100, but the counter below advances on every call.
        if (cTrID >= 0 && cTrID <= 100)
        {
            DF.DataTrDeathEnemy[cTrID] += cValue;
        }
        
        // Every tenth call heals each tower by DataTrHpMax / 10.2, truncated; a maximum of 10200
        // gives 1000. The heal goes through AddHpCur, so the zero-degree block and the upper cap
        // both apply.
        摆动死亡累计数 += 1;
        if(摆动死亡累计数 >= 10 )
        {
            摆动死亡累计数 = 0;
            for (int i = 0; i < 4; i++)
            {
                GameData.AddHpCur(i, (int)(DF.pDt.DataTrHpMax[i] / 10.2f));
            }
        }
    }


    /// <summary>
    /// 加载 通过账号数据来的 默认数据
    /// </summary>
    /// <param name="cPlayData"></param>
    /// <param name="c封号延迟"></param>
    /// <returns></returns>
    public static DefaultPlayerData LoadingPDtByTCP(ATM.PlayerData cPlayData ,float c封号延迟 = 10)
    {
        // Builds a fresh DefaultPlayerData for towers 0–3. For each tower it checks values against
        // their +999 shadows, then computes base HP, attack, speed and range. The base stats come
        // from points, per-point config, the ZzTrList multipliers and PH × PH1. It then applies
        // per-tower modifiers and PH/PH1 bonuses, copies the skill list and layers skill bonuses
        // in a fixed order, writes shadows and updates the tower's visuals. c封号延迟 is passed to
        // every FreezeAC call here.
        DefaultPlayerData cDPD = new DefaultPlayerData();

        for (int i = 0; i < 4; i++)
        {
            // This test is used throughout: for a value v whose shadow is v + 999, the expression
            // v − shadow + 999 is 0. Point counters tolerate a gap of up to 5.
            if (Mathf.Abs(cPlayData.SpotSurplus[i] - cPlayData.SpotSurplus_yg[i] + 999) > 5)
            {
                Debug.LogError("cPlayData.SpotSurplus[i]=" + cPlayData.SpotSurplus[i] + "  cPlayData.SpotSurplus_yg[i] = " + cPlayData.SpotSurplus_yg[i]);
                Debug.LogError("外挂处理 = 20_SpotSurplus_yg");
                GameManager.Instance.FreezeAC(c封号延迟);
            }


            if (Mathf.Abs(cPlayData.HpSpot[i] - cPlayData.HpSpot_yg[i] + 999) > 5 ||
                Mathf.Abs(cPlayData.AttSpot[i] - cPlayData.AttSpot_yg[i] + 999) > 5 ||
                Mathf.Abs(cPlayData.AttSPSpot[i] - cPlayData.AttSPSpot_yg[i] + 999) > 5 ||
                Mathf.Abs(cPlayData.AttRGSpot[i] - cPlayData.AttRGSpot_yg[i] + 999) > 5)
            {
                Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.HpSpot[i] + "  cPlayData.HpSpot_yg[i] = " + cPlayData.HpSpot_yg[i]);
                Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.AttSpot[i] + "  cPlayData.HpSpot_yg[i] = " + cPlayData.AttSpot_yg[i]);
                Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.AttSPSpot[i] + "  cPlayData.HpSpot_yg[i] = " + cPlayData.AttSPSpot_yg[i]);
                Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.AttRGSpot[i] + "  cPlayData.HpSpot_yg[i] = " + cPlayData.AttRGSpot_yg[i]);
                Debug.LogError("外挂处理 = 21");
                GameManager.Instance.FreezeAC(c封号延迟);
            }


            // The same test is applied to DataConfig's per-point values, which the base formulas
            // below multiply by.
            if (Mathf.Abs((float)(DataConfig.TrUpHpAddNum[i] - DataConfig.TrUpHpAddNum_yg[i] + 999)) > 5 ||
                Mathf.Abs((float)(DataConfig.TrUpAtkAddNum[i] - DataConfig.TrUpAtkAddNum_yg[i] + 999)) > 5 ||
                Mathf.Abs((float)(DataConfig.TrUpAtkSPAddNum[i] - DataConfig.TrUpAtkSPAddNum_yg[i] + 999)) > 5 ||
                Mathf.Abs((float)(DataConfig.TrUpAtkRGAddNum[i] - DataConfig.TrUpAtkRGAddNum_yg[i] + 999)) > 5
                )
            {
                Debug.LogError("cPlayData.TrUpHpAddNum[i]=" + DataConfig.TrUpHpAddNum[i] + "  cPlayData.TrUpHpAddNum_yg[i] = " + DataConfig.TrUpHpAddNum_yg[i]);
                Debug.LogError("cPlayData.TrUpAtkAddNum[i]=" + DataConfig.TrUpAtkAddNum[i] + "  cPlayData.TrUpAtkAddNum_yg[i] = " + DataConfig.TrUpAtkAddNum_yg[i]);
                Debug.LogError("cPlayData.TrUpAtkSPAddNum[i]=" + DataConfig.TrUpAtkSPAddNum[i] + "  cPlayData.TrUpAtkSPAddNum_yg[i] = " + DataConfig.TrUpAtkSPAddNum_yg[i]);
                Debug.LogError("cPlayData.TrUpAtkRGAddNum[i]=" + DataConfig.TrUpAtkRGAddNum[i] + "  cPlayData.TrUpAtkRGAddNum_yg[i] = " + DataConfig.TrUpAtkRGAddNum_yg[i]);
                Debug.LogError("外挂处理 = 22");
                GameManager.Instance.FreezeAC(c封号延迟);
            }


            // The multiplier entries and the PH/PH1 pairs tolerate a gap of only 1, tighter than
            // the 5 allowed for point counters.
            if (Mathf.Abs((float)(cPlayData.ZzTrList[i].Hp - cPlayData.ZzTrList_yg[i].Hp + 999)) > 1 ||
                Mathf.Abs((float)(cPlayData.ZzTrList[i].Atk - cPlayData.ZzTrList_yg[i].Atk + 999)) > 1 ||
                Mathf.Abs((float)(cPlayData.ZzTrList[i].AtkSP - cPlayData.ZzTrList_yg[i].AtkSP + 999)) > 1 ||
                Mathf.Abs((float)(cPlayData.ZzTrList[i].AtkRG - cPlayData.ZzTrList_yg[i].AtkRG + 999)) > 1
               )
            {
                Debug.LogError("外挂处理 = 24");
                GameManager.Instance.FreezeAC(c封号延迟);
            }
            if (Mathf.Abs(cPlayData.PH[i] - cPlayData.PH_yg[i] + 999) > 1)
            {
                Debug.LogError("外挂处理 = 25");
                GameManager.Instance.FreezeAC(c封号延迟);
            }
            if (Mathf.Abs(cPlayData.PH1[i] - cPlayData.PH1_yg[i] + 999) > 1)
            {
                Debug.LogError("外挂处理 = 25_1");
                GameManager.Instance.FreezeAC(c封号延迟);
            }

            // PH and PH1 combine into one factor that is applied to all four base stats.
            float 总TR属性ph = cPlayData.PH[i] * cPlayData.PH1[i];

            // Example: 10 HP points, 20 HP per point, a ZzTrList Hp of 1 and PH × PH1 = 1 give (10
            // + 5) × 20 × 1 × 1 + 1 = 301. The +5 means a tower with 0 points still starts with
            // five points' worth of HP.
            cDPD.DataTrHpMax[i] = (cPlayData.HpSpot[i] + 5) * DataConfig.TrUpHpAddNum[i] * cPlayData.ZzTrList[i].Hp * 总TR属性ph + 1;
            cDPD.DataTrAtt[i] = (cPlayData.AttSpot[i] + 5) * DataConfig.TrUpAtkAddNum[i] * cPlayData.ZzTrList[i].Atk * 总TR属性ph;
            // Attack speed and range first pass their points through Utils.加点膨胀. Range then goes
            // through the per-tower curve in RGAddNum and gets a fixed base of about 3.2545, and
            // tower 2 gets a further 3.012.
            cDPD.DataTrAttSP[i] = Utils.加点膨胀(cPlayData.AttSPSpot[i]) * DataConfig.TrUpAtkSPAddNum[i] * cPlayData.ZzTrList[i].AtkSP * 总TR属性ph;
            cDPD.DataTrAttRG[i] = RGAddNum(i, Utils.加点膨胀(cPlayData.AttRGSpot[i])) * cPlayData.ZzTrList[i].AtkRG * 总TR属性ph + 3.2544999121f;
            if (i == 2)
            {
                cDPD.DataTrAttRG[i] += 3.012f;
            }

            // Each stat draws its own offset from Utils.GetR(0, 999). These offsets become the
            // gaps between the final stats and their _yg copies; AddHpCur checks the HP gap.
            cDPD.HpMax_ygPwNum[i] = Utils.GetR(0, 999);
            cDPD.Att_ygPwNum[i] = Utils.GetR(0, 999);
            cDPD.AttSP_ygPwNum[i] = Utils.GetR(0, 999);
            cDPD.AttRG_ygPwNum[i] = Utils.GetR(0, 999);


            // The per-tower modifiers from DF scale the base stats before the flat PH and PH1
            // bonuses are added, so those bonuses are not scaled by them.
            cDPD.DataTrHpMax[i] *= DF.某塔血量修改[i];
            cDPD.DataTrAtt[i] *= DF.某塔攻击修改[i];
            cDPD.DataTrAttSP[i] *= DF.某塔攻速修改[i];
            cDPD.DataTrAttRG[i] *= DF.某塔范围修改[i];
            // With fewer than four skill groups the method returns inside the loop. The current
            // tower then has base stats but no skill bonuses, shadows or visuals, and later towers
            // keep the defaults of a new DefaultPlayerData.
            if (cPlayData.skills.Count < 4) { Debug.Log("异常~~~i= " + i); return cDPD; }



            // PH is matched against exact float cases. Only 0.8, 0.9, 1, 1.1 and 1.2 add flat
            // bonuses, growing with PH; for example, 1.2 adds 555 HP, 55 attack, 0.3 speed and 0.4
            // range. Any other PH adds nothing.
            switch (cPlayData.PH[i])
            {
                case 0.8f:
                    cDPD.DataTrHpMax[i] += 1;
                    cDPD.DataTrAtt[i] += 1;
                    break;
                case 0.9f:
                    cDPD.DataTrHpMax[i] += 111;
                    cDPD.DataTrAtt[i] += 11;
                    cDPD.DataTrAttSP[i] += 0.05f;
                    cDPD.DataTrAttRG[i] += 0.1f;
                    break;
                case 1f:
                    cDPD.DataTrHpMax[i] += 222;
                    cDPD.DataTrAtt[i] += 22;
                    cDPD.DataTrAttSP[i] += 0.1f;
                    cDPD.DataTrAttRG[i] += 0.2f;
                    break;
                case 1.1f:
                    cDPD.DataTrHpMax[i] += 333;
                    cDPD.DataTrAtt[i] += 33;
                    cDPD.DataTrAttSP[i] += 0.2f;
                    cDPD.DataTrAttRG[i] += 0.3f;
                    break;
                case 1.2f:
                    cDPD.DataTrHpMax[i] += 555;
                    cDPD.DataTrAtt[i] += 55;
                    cDPD.DataTrAttSP[i] += 0.3f;
                    cDPD.DataTrAttRG[i] += 0.4f;
                    break;
                default:
                    break;
            }

            // A PH1 of 1 or less adds 1 HP and 1 attack. Above 1, each unit over 1 adds 1111 HP
            // and attack, 0.5 speed and 0.7 range, scaled proportionally, so a PH1 of 1.5 adds
            // 555.5 HP.
            if (cPlayData.PH1[i] <= 1)
            {
                cDPD.DataTrHpMax[i] += 1;
                cDPD.DataTrAtt[i] += 1;
            }
            else
            {
                cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + (cPlayData.PH1[i] - 1) * 1111;
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + (cPlayData.PH1[i] - 1) * 1111;
                cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + (cPlayData.PH1[i] - 1) * 0.5f;
                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + (cPlayData.PH1[i] - 1) * 0.7f;
            }




            // The tower's skill list in the result is cleared and refilled from cPlayData. Once
            // callers store the result in DF.pDt, every per-hit skill method reads this copy.
            cDPD.Sklist[i].Clear();
            for (int j = 0; j < cPlayData.skills[i].skills.Count; j++)
            {
                cDPD.Sklist[i].Add(cPlayData.skills[i].skills[j]);
            }
            List<int> cSkList = cDPD.Sklist[i];
            // A level of 105 or more calls FreezeAC; the calculation continues regardless.
            if (cPlayData.Lever[i] >= 105)
            {
                Debug.LogError("外挂处理 = 8");
                GameManager.Instance.FreezeAC(c封号延迟);
            }
            // Skill IDs come in tiers ending in 1, 2 and 3 (10031, 10032, 10033), and array slots
            // 0, 1 and 2 pair with those tiers. Each tier adds a flat amount until level × rate
            // exceeds it. Tier 3 adds 80 per YFHaveSk_Sum count up to level 20 and level × 4 after
            // that, so level 25 adds 100.
            if (Utils.YFHaveSkId(10031, cSkList))
            {
                float[] oldLiZiSkillData = new float[] { 10f, 30f, 80f };
                float[] NewLiZiSkillData = new float[] { 2f, 3f, 4f };
                if (cPlayData.Lever[i] * NewLiZiSkillData[2] <= oldLiZiSkillData[2])
                    cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + oldLiZiSkillData[2] * Utils.YFHaveSk_Sum(10033, cSkList);
                else
                    cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + cPlayData.Lever[i] * NewLiZiSkillData[2] * Utils.YFHaveSk_Sum(10033, cSkList);

                // Tier 2 adds a flat 30 up to level 10 and level × 3 after that. Tier 1 adds a
                // flat 10 up to level 5 and level × 2 after that.
                if (cPlayData.Lever[i] * NewLiZiSkillData[1] <= oldLiZiSkillData[1])
                    cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + oldLiZiSkillData[1] * Utils.YFHaveSk_Sum(10032, cSkList);
                else
                    cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + cPlayData.Lever[i] * NewLiZiSkillData[1] * Utils.YFHaveSk_Sum(10032, cSkList);

                if (cPlayData.Lever[i] * NewLiZiSkillData[0] <= oldLiZiSkillData[0])
                    cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + oldLiZiSkillData[0] * Utils.YFHaveSk_Sum(10031, cSkList);
                else
                    cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + cPlayData.Lever[i] * NewLiZiSkillData[0] * Utils.YFHaveSk_Sum(10031, cSkList);
                // Each bound sits just above its literal in the two arrays, so raising any
                // coefficient past its bound calls FreezeAC.
                if (oldLiZiSkillData[0] >= 11 || oldLiZiSkillData[1] >= 32 || oldLiZiSkillData[2] >= 82 || NewLiZiSkillData[0] >= 3 || NewLiZiSkillData[1] >= 4 || NewLiZiSkillData[2] >= 5)
                {
                    Debug.LogError("外挂处理 = 技能模块002");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

            }
            // Attack counterpart of the 10031 block with the same numbers: a flat 80, 30 or 10
            // until level × 4, 3 or 2 is larger.
            if (Utils.YFHaveSkId(10131, cSkList))
            {
                float[] ls_att = new float[] { 10f, 30f, 80f };
                float[] ls_jcBl = new float[] { 2f, 3f, 4f };

                if (cPlayData.Lever[i] * ls_jcBl[2] <= ls_att[2])
                    cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + ls_att[2] * Utils.YFHaveSk_Sum(10133, cSkList);
                else
                    cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + cPlayData.Lever[i] * ls_jcBl[2] * Utils.YFHaveSk_Sum(10133, cSkList);

                if (cPlayData.Lever[i] * ls_jcBl[1] <= ls_att[1])
                    cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + ls_att[1] * Utils.YFHaveSk_Sum(10132, cSkList);
                else
                    cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + cPlayData.Lever[i] * ls_jcBl[1] * Utils.YFHaveSk_Sum(10132, cSkList);

                if (cPlayData.Lever[i] * ls_jcBl[0] <= ls_att[0])
                    cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + ls_att[0] * Utils.YFHaveSk_Sum(10131, cSkList);
                else
                    cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + cPlayData.Lever[i] * ls_jcBl[0] * Utils.YFHaveSk_Sum(10131, cSkList);
                if (ls_att[0] >= 11 || ls_att[1] >= 32 || ls_att[2] >= 82 || ls_jcBl[0] >= 3 || ls_jcBl[1] >= 4 || ls_jcBl[2] >= 5)
                {
                    Debug.LogError("外挂处理 = 技能模块004");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }
            // Attack-speed tiers. Tier 3 adds a flat 0.5 up to level 50 and level × 0.01 after
            // that, so level 60 adds 0.6. Tier 2 adds 0.4 up to level 57, then level × 0.007. Tier
            // 1 adds 0.3 up to level 100, then level × 0.003. The long double thresholds are the
            // float values 0.4 and 0.3 widened to double.
            if (Utils.YFHaveSkId(10171, cSkList))
            {
                float[] ls_AtkSP = new float[] { 0.3f, 0.4f, 0.5f };
                float[] ls_jcBl_2 = new float[] { 0.003f, 0.007f, 0.01f };

                if (cPlayData.Lever[i] * 0.01 <= 0.5)
                    cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + ls_AtkSP[2] * Utils.YFHaveSk_Sum(10173, cSkList);
                else
                    cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + cPlayData.Lever[i] * ls_jcBl_2[2] * Utils.YFHaveSk_Sum(10173, cSkList);

                if (cPlayData.Lever[i] * 0.007 <= 0.4000000059604645)
                    cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + ls_AtkSP[1] * Utils.YFHaveSk_Sum(10172, cSkList);
                else
                    cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + cPlayData.Lever[i] * ls_jcBl_2[1] * Utils.YFHaveSk_Sum(10172, cSkList);

                if (cPlayData.Lever[i] * 0.003 <= 0.30000001192092896)
                    cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + ls_AtkSP[0] * Utils.YFHaveSk_Sum(10171, cSkList);
                else
                    cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + cPlayData.Lever[i] * ls_jcBl_2[0] * Utils.YFHaveSk_Sum(10171, cSkList);
                if (ls_AtkSP[0] >= 0.34211f || ls_AtkSP[1] >= 0.4371f || ls_AtkSP[2] >= 0.54211f || ls_jcBl_2[0] >= 0.005f || ls_jcBl_2[1] >= 0.008f || ls_jcBl_2[2] >= 0.0133f)
                {
                    Debug.LogError("外挂处理 = 技能模块007");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

            }
            // Range grows linearly with level and has no flat floor: level 20 with one tier-3
            // count adds 20 × 0.03 = 0.6.
            if (Utils.YFHaveSkId(10091, cSkList))
            {
                float[] ls_AtkRG = new float[] { 0.01f, 0.02f, 0.03f };
                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + cPlayData.Lever[i] * ls_AtkRG[2] * Utils.YFHaveSk_Sum(10093, cSkList);
                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + cPlayData.Lever[i] * ls_AtkRG[1] * Utils.YFHaveSk_Sum(10092, cSkList);
                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + cPlayData.Lever[i] * ls_AtkRG[0] * Utils.YFHaveSk_Sum(10091, cSkList);

                if (ls_AtkRG[0] >= 0.011 || ls_AtkRG[1] >= 0.0221 || ls_AtkRG[2] >= 0.03101)
                {
                    Debug.LogError("外挂处理 = 技能模块009");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }
            // The percentage range tiers compound, tier 3 first: each line multiplies the value
            // left by the line before. Range 4 with one tier-3 and one tier-1 count becomes 4 ×
            // 1.25 = 5, then 5 × 1.1 = 5.5.
            if (Utils.YFHaveSkId(10071, cSkList))
            {
                float[] ls_AtkRG_2 = new float[] { 0.1f, 0.15f, 0.25f };

                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + cDPD.DataTrAttRG[i] * ls_AtkRG_2[2] * Utils.YFHaveSk_Sum(10073, cSkList);
                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + cDPD.DataTrAttRG[i] * ls_AtkRG_2[1] * Utils.YFHaveSk_Sum(10072, cSkList);
                cDPD.DataTrAttRG[i] = cDPD.DataTrAttRG[i] + cDPD.DataTrAttRG[i] * ls_AtkRG_2[0] * Utils.YFHaveSk_Sum(10071, cSkList);

                if (ls_AtkRG_2[0] >= 0.111 || ls_AtkRG_2[1] >= 0.1601 || ls_AtkRG_2[2] >= 0.2801)
                {
                    Debug.LogError("外挂处理 = 技能模块008");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }

            // The HP percentage tiers compound the same way, after all the flat HP bonuses above.
            // For example, 1000 HP with one tier-3 count becomes 1450.
            if (Utils.YFHaveSkId(10011, cSkList))
            {
                float[] oldHpSkillData = new float[] { 0.25f, 0.3f, 0.45f };

                cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + (cDPD.DataTrHpMax[i] * oldHpSkillData[2] + 0) * Utils.YFHaveSk_Sum(10013, cSkList);
                cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + (cDPD.DataTrHpMax[i] * oldHpSkillData[1] + 0) * Utils.YFHaveSk_Sum(10012, cSkList);
                cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] + (cDPD.DataTrHpMax[i] * oldHpSkillData[0] + 0) * Utils.YFHaveSk_Sum(10011, cSkList);

                if (oldHpSkillData[0] >= 0.3101 || oldHpSkillData[1] >= 0.3301 || oldHpSkillData[2] >= 0.5101)
                {
                    Debug.LogError("外挂处理 = 技能模块001");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }

            // Adds attack equal to a share of max HP. It sits after the HP percentage block so it
            // reads the boosted HP, and before 10191 rescales HP.
            if (Utils.YFHaveSkId(10211, cSkList))
            {
                float[] ls_jcBl = new float[] { 0.05f, 0.08f, 0.13f };

                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + cDPD.DataTrHpMax[i] * ls_jcBl[2] * Utils.YFHaveSk_Sum(10213, cSkList);
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + cDPD.DataTrHpMax[i] * ls_jcBl[1] * Utils.YFHaveSk_Sum(10212, cSkList);
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + cDPD.DataTrHpMax[i] * ls_jcBl[0] * Utils.YFHaveSk_Sum(10211, cSkList);
                if (ls_jcBl[0] >= 0.061 || ls_jcBl[1] >= 0.0821 || ls_jcBl[2] >= 0.13301)
                {
                    Debug.LogError("外挂处理 = 技能模块011");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }
            // The attack percentage tiers compound on an attack value that already includes the
            // HP-derived part added just above.
            if (Utils.YFHaveSkId(10111, cSkList))
            {
                float[] ls_att = new float[] { 0.35f, 0.5f, 0.7f };

                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + (cDPD.DataTrAtt[i] * ls_att[2] + 0) * Utils.YFHaveSk_Sum(10113, cSkList);
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + (cDPD.DataTrAtt[i] * ls_att[1] + 0) * Utils.YFHaveSk_Sum(10112, cSkList);
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] + (cDPD.DataTrAtt[i] * ls_att[0] + 0) * Utils.YFHaveSk_Sum(10111, cSkList);
                if (ls_att[0] >= 0.371 || ls_att[1] >= 0.5301 || ls_att[2] >= 0.7101)
                {
                    Debug.LogError("外挂处理 = 技能模块003");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }

            // The attack-speed percentage tiers compound on the speed left by the flat 10171
            // bonuses, before the speed-to-attack conversion further down.
            if (Utils.YFHaveSkId(10151, cSkList))
            {
                float[] ls_jcBl = new float[] { 0.15f, 0.3f, 0.45f };

                cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + cDPD.DataTrAttSP[i] * ls_jcBl[2] * Utils.YFHaveSk_Sum(10153, cSkList);
                cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + cDPD.DataTrAttSP[i] * ls_jcBl[1] * Utils.YFHaveSk_Sum(10152, cSkList);
                cDPD.DataTrAttSP[i] = cDPD.DataTrAttSP[i] + cDPD.DataTrAttSP[i] * ls_jcBl[0] * Utils.YFHaveSk_Sum(10151, cSkList);
                if (ls_jcBl[0] >= 0.171 || ls_jcBl[1] >= 0.3301 || ls_jcBl[2] >= 0.5101)
                {
                    Debug.LogError("外挂处理 = 技能模块006");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }

            // Trades attack for HP. Attack is multiplied by 0.8 per tier-3 count, 0.6 per tier-2
            // count and 0.2 per tier-1 count, as powers, so two tier-3 counts give 0.64. HP is
            // multiplied by one factor that Utils.某技能每个等级_加持属性类型_系数之合 builds from 1.3, 1.7 and
            // 2.2.
            if (Utils.YFHaveSkId(10191, cSkList))
            {
                float[] oldLiZiSkillData = new float[] { 0.2f, 0.6f, 0.8f };
                float[] NewLiZiSkillData = new float[] { 1.3f, 1.7f, 2.2f };


                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] * Mathf.Pow(oldLiZiSkillData[2], Utils.YFHaveSk_Sum(10193, cSkList));
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] * Mathf.Pow(oldLiZiSkillData[1], Utils.YFHaveSk_Sum(10192, cSkList));
                cDPD.DataTrAtt[i] = cDPD.DataTrAtt[i] * Mathf.Pow(oldLiZiSkillData[0], Utils.YFHaveSk_Sum(10191, cSkList));

                float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(10191, cSkList, NewLiZiSkillData);
                cDPD.DataTrHpMax[i] = cDPD.DataTrHpMax[i] * ls_bl;

                if (oldLiZiSkillData[0] >= 0.21 || oldLiZiSkillData[1] >= 0.6221 || oldLiZiSkillData[2] >= 0.83101 || NewLiZiSkillData[0] >= 1.41 || NewLiZiSkillData[1] >= 1.9221 || NewLiZiSkillData[2] >= 2.83101)
                {
                    Debug.LogError("外挂处理 = 技能模块010");
                    GameManager.Instance.FreezeAC(c封号延迟);
                }
            }

            // Skill IDs whose Utils.GetSkId result is 100 or more go into HjSkList. 14001 and
            // 16021 are checked separately and can both be added.
            int skId_01 = Utils.GetSkId(14001, cSkList);
            if (skId_01 >= 100)
            {
                cDPD.HjSkList.Add(skId_01);
            }

            skId_01 = Utils.GetSkId(16021, cSkList);
            if (skId_01 >= 100)
            {
                cDPD.HjSkList.Add(skId_01);
            }
            // Skill 15001 sets the tower's self-heal value to the skill level; without it the
            // value is set to 0, so losing the skill clears it on the next rebuild. Both calls are
            // skipped while ScrTrManageCC.Instance is null.
            skId_01 = Utils.GetSkId(15001, cSkList);
            if (skId_01 >= 100)
            {
                int cHp值 = Utils.GetSkLv(15001, cSkList);
                if (ScrTrManageCC.Instance != null)
                {
                    ScrTrManageCC.Instance.Tr_z[i].Set自愈阀(cHp值);
                }
            }
            else
            {
                if (ScrTrManageCC.Instance != null)
                {
                    ScrTrManageCC.Instance.Tr_z[i].Set自愈阀(0);
                }
            }


            // From attack speed 8 upward, the excess speed converts to attack. Speed 12 gives 1 +
            // 4 / 8 = 1.5, so an attack of 1000 becomes (1000 + 500) × 1.5 = 2250.
            if (cDPD.DataTrAttSP[i] >= 8)
            {
                // 4倍率为        32       1倍率为 8
                double ls_bl = 1 + (cDPD.DataTrAttSP[i] - 8) / 8;
                cDPD.DataTrAtt[i] = (cDPD.DataTrAtt[i] + 500) * ls_bl;
            }


            // The shadows are written last, after every bonus, so each _yg equals the final stat
            // plus its own offset.
            cDPD.DataTrHpMax_yg[i] = cDPD.DataTrHpMax[i] + cDPD.HpMax_ygPwNum[i];
            cDPD.DataTrAtt_yg[i] = cDPD.DataTrAtt[i] + cDPD.Att_ygPwNum[i];
            cDPD.DataTrAttSP_yg[i] = cDPD.DataTrAttSP[i] + cDPD.AttSP_ygPwNum[i];
            cDPD.DataTrAttRG_yg[i] = cDPD.DataTrAttRG[i] + cDPD.AttRG_ygPwNum[i];



            // Chooses the pedestal by final max HP. At 44444 and above only pedestal 2 shows, at
            // 8888 and above only pedestal 1, and at 0 and above only pedestal 0. A negative
            // maximum leaves the pedestals as they are.
            double lMax = cDPD.DataTrHpMax[i];

            if (ScrTrManageCC.Instance && ScrTrManageCC.Instance.Tr_z[i])
            {
                if (lMax >= 44444)
                {
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[2].SetActive(true);
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[0].SetActive(false);
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[1].SetActive(false);
                }
                else if (lMax >= 8888)
                {
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[1].SetActive(true);
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[0].SetActive(false);
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[2].SetActive(false);
                }
                else if (lMax >= 0)
                {
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[0].SetActive(true);
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[1].SetActive(false);
                    ScrTrManageCC.Instance.Tr_z[i].Tr底座List[2].SetActive(false);
                }
            }

        }
        // After the loop, tower 0's sun animator speed is refreshed and tower 2's idle effects are
        // switched on at speeds 1, 5, 15 and 42. This method only turns them on and never turns
        // one off.
        if (ScrTrManageCC.Instance)
        {
            if (ScrTrManageCC.Instance.Tr_z.Length >= 3)
            {
                ScrTrManageCC.Instance.Tr_z[0].SetSunAnimatorSpeed();

                if (cDPD.DataTrAttSP[2] >= 1)
                {
                    ScrTrManageCC.Instance.Tr_z[2].待机特效List[0].SetActive(true);
                }
                if (cDPD.DataTrAttSP[2] >= 5)
                {
                    ScrTrManageCC.Instance.Tr_z[2].待机特效List[1].SetActive(true);
                }

                if (cDPD.DataTrAttSP[2] >= 15)
                {
                    ScrTrManageCC.Instance.Tr_z[2].待机特效List[2].SetActive(true);
                }

                if (cDPD.DataTrAttSP[2] >= 42)
                {
                    ScrTrManageCC.Instance.Tr_z[2].待机特效List[3].SetActive(true);
                }
            }
        }

        return cDPD;
    }

    /// <summary>
    /// 加载 通过账号数据来的 默认数据
    /// </summary>
    /// <returns></returns>
    public static DefaultPlayerDataXhq LoadingPDtXhq_ByTCP(ATM.PlayerDataXhq cPlayData, int cTrType)
    {
        // XHQ counterpart of LoadingPDtByTCP for a single tower of type cTrType. An out-of-range
        // type is logged and replaced by 0. The checks use the same +999 shadows but call FreezeAC
        // with its default delay.
        DefaultPlayerDataXhq cDPD = new DefaultPlayerDataXhq();
        if (cTrType <= -1 || cTrType >= 4)
        {
            Debug.LogError("cTrType = " + cTrType);
            cTrType = 0;
        }
        if (Mathf.Abs(cPlayData.HpSpot - cPlayData.HpSpot_yg + 999) > 5 ||
            Mathf.Abs(cPlayData.AttSpot - cPlayData.AttSpot_yg + 999) > 5 ||
            Mathf.Abs(cPlayData.AttSPSpot - cPlayData.AttSPSpot_yg + 999) > 5 ||
            Mathf.Abs(cPlayData.AttRGSpot - cPlayData.AttRGSpot_yg + 999) > 5)
        {
            Debug.LogError("cPlayData.HpSpot  =" + cPlayData.HpSpot + "  cPlayData.HpSpot_yg   = " + cPlayData.HpSpot_yg);
            Debug.LogError("cPlayData.HpSpot  =" + cPlayData.AttSpot + "  cPlayData.HpSpot_yg   = " + cPlayData.AttSpot_yg);
            Debug.LogError("cPlayData.HpSpot  =" + cPlayData.AttSPSpot + "  cPlayData.HpSpot_yg   = " + cPlayData.AttSPSpot_yg);
            Debug.LogError("cPlayData.HpSpot  =" + cPlayData.AttRGSpot + "  cPlayData.HpSpot_yg   = " + cPlayData.AttRGSpot_yg);
            Debug.LogError("外挂处理 = 21");
            GameManager.Instance.FreezeAC();
        }
        if (Mathf.Abs((float)(DataConfig.TrUpHpAddNum[cTrType] - DataConfig.TrUpHpAddNum_yg[cTrType] + 999)) > 5 ||
            Mathf.Abs((float)(DataConfig.TrUpAtkAddNum[cTrType] - DataConfig.TrUpAtkAddNum_yg[cTrType] + 999)) > 5 ||
            Mathf.Abs((float)(DataConfig.TrUpAtkSPAddNum[cTrType] - DataConfig.TrUpAtkSPAddNum_yg[cTrType] + 999)) > 5 ||
            Mathf.Abs((float)(DataConfig.TrUpAtkRGAddNum[cTrType] - DataConfig.TrUpAtkRGAddNum_yg[cTrType] + 999)) > 5
            )
        {
            Debug.LogError("cPlayData.TrUpHpAddNum  =" + DataConfig.TrUpHpAddNum[cTrType] + "  cPlayData.TrUpHpAddNum_yg   = " + DataConfig.TrUpHpAddNum_yg[cTrType]);
            Debug.LogError("cPlayData.TrUpAtkAddNum  =" + DataConfig.TrUpAtkAddNum[cTrType] + "  cPlayData.TrUpAtkAddNum_yg   = " + DataConfig.TrUpAtkAddNum_yg[cTrType]);
            Debug.LogError("cPlayData.TrUpAtkSPAddNum  =" + DataConfig.TrUpAtkSPAddNum[cTrType] + "  cPlayData.TrUpAtkSPAddNum_yg   = " + DataConfig.TrUpAtkSPAddNum_yg[cTrType]);
            Debug.LogError("cPlayData.TrUpAtkRGAddNum  =" + DataConfig.TrUpAtkRGAddNum[cTrType] + "  cPlayData.TrUpAtkRGAddNum_yg   = " + DataConfig.TrUpAtkRGAddNum_yg[cTrType]);
            Debug.LogError("外挂处理 = 22");
            GameManager.Instance.FreezeAC();
        }
        if (Mathf.Abs((float)(cPlayData.ZzTr.Hp - cPlayData.ZzTr_yg.Hp + 999)) > 1 ||
            Mathf.Abs((float)(cPlayData.ZzTr.Atk - cPlayData.ZzTr_yg.Atk + 999)) > 1 ||
            Mathf.Abs((float)(cPlayData.ZzTr.AtkSP - cPlayData.ZzTr_yg.AtkSP + 999)) > 1 ||
            Mathf.Abs((float)(cPlayData.ZzTr.AtkRG - cPlayData.ZzTr_yg.AtkRG + 999)) > 1
           )
        {
            Debug.LogError("cPlayData.ZzTr.Hp  =" + cPlayData.ZzTr.Hp + "  cPlayData.ZzTr_yg.Hp  = " + cPlayData.ZzTr_yg.Hp);
            Debug.LogError("cPlayData.ZzTr.Atk  =" + cPlayData.ZzTr.Atk + "  cPlayData.ZzTr_yg.Atk  = " + cPlayData.ZzTr_yg.Atk);
            Debug.LogError("cPlayData.ZzTr.AtkSP  =" + cPlayData.ZzTr.AtkSP + "  cPlayData.ZzTr_yg.AtkSP  = " + cPlayData.ZzTr_yg.AtkSP);
            Debug.LogError("cPlayData.ZzTr.AtkRG  =" + cPlayData.ZzTr.AtkRG + "  cPlayData.ZzTr_yg.AtkRG  = " + cPlayData.ZzTr_yg.AtkRG);
            Debug.LogError("外挂处理 = 24");
            GameManager.Instance.FreezeAC();
        }
        if (Mathf.Abs(cPlayData.PH - cPlayData.PH_yg + 999) > 1)
        {
            Debug.LogError("cPlayData.PH =" + cPlayData.PH + "  cPlayData.PH_yg  = " + cPlayData.PH_yg);
            Debug.LogError("外挂处理 = 25");
            GameManager.Instance.FreezeAC();
        }
        // Only PH scales the base stats here; there is no PH1 factor in this mode.
        float 总TR属性ph = cPlayData.PH;

        // HP uses the XHQ-specific per-point table, while attack, speed and range use the main
        // tables. Range takes AttRGSpot + 1 points and a base of 3.0244.
        cDPD.DataTrHpMax = (float)((cPlayData.HpSpot + 5) * DataConfig.XHQTrUpHpAddNum[cTrType] * cPlayData.ZzTr.Hp * 总TR属性ph);
        cDPD.DataTrAtt = (float)((cPlayData.AttSpot + 5) * DataConfig.TrUpAtkAddNum[cTrType] * cPlayData.ZzTr.Atk * 总TR属性ph);
        cDPD.DataTrAttSP = (float)((cPlayData.AttSPSpot + 5) * DataConfig.TrUpAtkSPAddNum[cTrType] * cPlayData.ZzTr.AtkSP * 总TR属性ph);
        cDPD.DataTrAttRG = (float)(GameData.RGAddNum(cTrType, cPlayData.AttRGSpot + 1) * cPlayData.ZzTr.AtkRG * 总TR属性ph + 3.0244f);

        // Flat bonuses from the multiplier record: 600 HP per HpMax, 100 attack per AtkMax, and
        // 0.33 speed or range per unit. HP and attack are truncated to int at this step.
        cDPD.DataTrHpMax = (int)(cDPD.DataTrHpMax + 600 * cPlayData.ZzTr.HpMax);
        cDPD.DataTrAtt = (int)(cDPD.DataTrAtt + 100 * cPlayData.ZzTr.AtkMax);
        cDPD.DataTrAttSP = (float)(cDPD.DataTrAttSP + 0.33f * cPlayData.ZzTr.AtkSPMax);
        cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + 0.33f * cPlayData.ZzTr.AtkRGMax);

        cDPD.Sklist.Clear();
        for (int j = 0; j < cPlayData.skills.Count; j++)
        {
            cDPD.Sklist.Add(cPlayData.skills[j]);
        }
        List<int> cSkList = cDPD.Sklist;

        // Flat HP tiers, scaled up from the main mode. Tier 3 adds 800 while level × 80 ≤ 800
        // (level 10 or less), otherwise level × 120, so level 12 adds 1440. Tier 2 adds 300 up to
        // level 5, then level × 60. Tier 1 adds 100 up to level 2, then level × 40.
        if (Utils.YFHaveSkId(10031, cSkList))
        {
            float[] oldLiZiSkillData = new float[] { 100f, 300f, 800f };
            float[] NewLiZiSkillData = new float[] { 40f, 60f, 120f };

            if (cPlayData.Lever * 80 <= 800)
                cDPD.DataTrHpMax = cDPD.DataTrHpMax + oldLiZiSkillData[2] * Utils.YFHaveSk_Sum(10033, cSkList);
            else
                cDPD.DataTrHpMax = cDPD.DataTrHpMax + cPlayData.Lever * NewLiZiSkillData[2] * Utils.YFHaveSk_Sum(10033, cSkList);

            if (cPlayData.Lever * 60 <= 300)
                cDPD.DataTrHpMax = cDPD.DataTrHpMax + oldLiZiSkillData[1] * Utils.YFHaveSk_Sum(10032, cSkList);
            else
                cDPD.DataTrHpMax = cDPD.DataTrHpMax + cPlayData.Lever * NewLiZiSkillData[1] * Utils.YFHaveSk_Sum(10032, cSkList);

            if (cPlayData.Lever * 40 <= 100)
                cDPD.DataTrHpMax = cDPD.DataTrHpMax + oldLiZiSkillData[0] * Utils.YFHaveSk_Sum(10031, cSkList);
            else
                cDPD.DataTrHpMax = cDPD.DataTrHpMax + cPlayData.Lever * NewLiZiSkillData[0] * Utils.YFHaveSk_Sum(10031, cSkList);

            if (oldLiZiSkillData[0] >= 104 || oldLiZiSkillData[1] >= 309 || oldLiZiSkillData[2] >= 911 || NewLiZiSkillData[0] >= 44 || NewLiZiSkillData[1] >= 69 || NewLiZiSkillData[2] >= 131)
            {
                Debug.LogError("外挂处理 = 技能模块002_xhq");
                GameManager.Instance.FreezeAC();
            }
        }

        // Compounding HP percentages of 45%, 30% and 25% per tier-3, tier-2 and tier-1 count,
        // applied after the flat HP tiers.
        if (Utils.YFHaveSkId(10011, cSkList))
        {

            float[] oldHpSkillData = new float[] { 0.25f, 0.3f, 0.45f };

            cDPD.DataTrHpMax = (float)(cDPD.DataTrHpMax + (cDPD.DataTrHpMax * oldHpSkillData[2] + 0) * Utils.YFHaveSk_Sum(10013, cSkList));
            cDPD.DataTrHpMax = (float)(cDPD.DataTrHpMax + (cDPD.DataTrHpMax * oldHpSkillData[1] + 0) * Utils.YFHaveSk_Sum(10012, cSkList));
            cDPD.DataTrHpMax = (float)(cDPD.DataTrHpMax + (cDPD.DataTrHpMax * oldHpSkillData[0] + 0) * Utils.YFHaveSk_Sum(10011, cSkList));

            if (oldHpSkillData[0] >= 0.3101 || oldHpSkillData[1] >= 0.3301 || oldHpSkillData[2] >= 0.5101)
            {
                Debug.LogError("外挂处理 = 技能模块001_xhq");
                GameManager.Instance.FreezeAC();
            }
        }

        // A level of 105 or more calls FreezeAC; the calculation continues regardless.
        if (cPlayData.Lever >= 105)
        {
            Debug.LogError("外挂处理 = 3");
            GameManager.Instance.FreezeAC();
        }


        // Skill 11101 cuts HP sharply: each tier-3 count multiplies it by 0.01, each tier-2 count
        // by 0.21 and each tier-1 count by 0.51, as powers of the counts.
        if (Utils.YFHaveSkId(11101, cSkList))
        {
            cDPD.DataTrHpMax = cDPD.DataTrHpMax * Mathf.Pow(0.01f, Utils.YFHaveSk_Sum(11103, cSkList));
            cDPD.DataTrHpMax = cDPD.DataTrHpMax * Mathf.Pow(0.21f, Utils.YFHaveSk_Sum(11102, cSkList));
            cDPD.DataTrHpMax = cDPD.DataTrHpMax * Mathf.Pow(0.51f, Utils.YFHaveSk_Sum(11101, cSkList));
         
        }

        // Attack tiers: a flat 800 up to level 10, then level × 80; 300 up to level 5, then level
        // × 60; 100 up to level 2, then level × 40.
        if (Utils.YFHaveSkId(10131, cSkList))
        {
            float[] ls_att = new float[] { 100f, 300f, 800f };
            float[] ls_jcBl = new float[] { 40f, 60f, 80f };

            if (cPlayData.Lever * 80 <= 800)
                cDPD.DataTrAtt = cDPD.DataTrAtt + ls_att[2] * Utils.YFHaveSk_Sum(10133, cSkList);
            else
                cDPD.DataTrAtt = cDPD.DataTrAtt + cPlayData.Lever * ls_jcBl[2] * Utils.YFHaveSk_Sum(10133, cSkList);

            if (cPlayData.Lever * 60 <= 300)
                cDPD.DataTrAtt = cDPD.DataTrAtt + ls_att[1] * Utils.YFHaveSk_Sum(10132, cSkList);
            else
                cDPD.DataTrAtt = cDPD.DataTrAtt + cPlayData.Lever * ls_jcBl[1] * Utils.YFHaveSk_Sum(10132, cSkList);

            if (cPlayData.Lever * 40 <= 100)
                cDPD.DataTrAtt = cDPD.DataTrAtt + ls_att[0] * Utils.YFHaveSk_Sum(10131, cSkList);
            else
                cDPD.DataTrAtt = cDPD.DataTrAtt + cPlayData.Lever * ls_jcBl[0] * Utils.YFHaveSk_Sum(10131, cSkList);
            if (ls_att[0] >= 104 || ls_att[1] >= 309 || ls_att[2] >= 911 || ls_jcBl[0] >= 44 || ls_jcBl[1] >= 69 || ls_jcBl[2] >= 91)
            {
                Debug.LogError("外挂处理 = 技能模块004_xhq");
                GameManager.Instance.FreezeAC();
            }
        }
        // Same attack-speed tiers and thresholds as the main mode, with the linear parts cast to
        // float.
        if (Utils.YFHaveSkId(10171, cSkList))
        {
            float[] ls_AtkSP = new float[] { 0.3f, 0.4f, 0.5f };
            float[] ls_jcBl_2 = new float[] { 0.003f, 0.007f, 0.01f };

            if (cPlayData.Lever * 0.01 <= 0.5)
                cDPD.DataTrAttSP = cDPD.DataTrAttSP + ls_AtkSP[2] * Utils.YFHaveSk_Sum(10173, cSkList);
            else
                cDPD.DataTrAttSP = cDPD.DataTrAttSP + (float)(cPlayData.Lever * ls_jcBl_2[2] * Utils.YFHaveSk_Sum(10173, cSkList));

            if (cPlayData.Lever * 0.007 <= 0.4000000059604645)
                cDPD.DataTrAttSP = cDPD.DataTrAttSP + ls_AtkSP[1] * Utils.YFHaveSk_Sum(10172, cSkList);
            else
                cDPD.DataTrAttSP = cDPD.DataTrAttSP + (float)(cPlayData.Lever * ls_jcBl_2[1] * Utils.YFHaveSk_Sum(10172, cSkList));

            if (cPlayData.Lever * 0.003 <= 0.30000001192092896)
                cDPD.DataTrAttSP = cDPD.DataTrAttSP + ls_AtkSP[0] * Utils.YFHaveSk_Sum(10171, cSkList);
            else
                cDPD.DataTrAttSP = cDPD.DataTrAttSP + (float)(cPlayData.Lever * ls_jcBl_2[0] * Utils.YFHaveSk_Sum(10171, cSkList));
            if (ls_AtkSP[0] >= 0.34211f || ls_AtkSP[1] >= 0.4371f || ls_AtkSP[2] >= 0.54211f || ls_jcBl_2[0] >= 0.005f || ls_jcBl_2[1] >= 0.008f || ls_jcBl_2[2] >= 0.0133f)
            {
                Debug.LogError("外挂处理 = 技能模块007_xhq");
                GameManager.Instance.FreezeAC();
            }
        }
        if (Utils.YFHaveSkId(10151, cSkList))
        {
            float[] ls_att = new float[] { 0.15f, 0.3f, 0.45f };

            cDPD.DataTrAttSP = (float)(cDPD.DataTrAttSP + cDPD.DataTrAttSP * ls_att[2] * Utils.YFHaveSk_Sum(10153, cSkList));
            cDPD.DataTrAttSP = (float)(cDPD.DataTrAttSP + cDPD.DataTrAttSP * ls_att[1] * Utils.YFHaveSk_Sum(10152, cSkList));
            cDPD.DataTrAttSP = (float)(cDPD.DataTrAttSP + cDPD.DataTrAttSP * ls_att[0] * Utils.YFHaveSk_Sum(10151, cSkList));
            if (ls_att[0] >= 0.171 || ls_att[1] >= 0.3301 || ls_att[2] >= 0.5101)
            {
                Debug.LogError("外挂处理 = 技能模块006_xhq");
                GameManager.Instance.FreezeAC();
            }
        }
        // Range per level, with rates of 0.06, 0.03 and 0.01 for tiers 3, 2 and 1, larger than in
        // the main mode.
        if (Utils.YFHaveSkId(10091, cSkList))
        {
            float[] ls_AtkRG = new float[] { 0.01f, 0.03f, 0.06f };

            cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + cPlayData.Lever * ls_AtkRG[2] * Utils.YFHaveSk_Sum(10093, cSkList));
            cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + cPlayData.Lever * ls_AtkRG[1] * Utils.YFHaveSk_Sum(10092, cSkList));
            cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + cPlayData.Lever * ls_AtkRG[0] * Utils.YFHaveSk_Sum(10091, cSkList));
            if (ls_AtkRG[0] >= 0.011 || ls_AtkRG[1] >= 0.0321 || ls_AtkRG[2] >= 0.06101)
            {
                Debug.LogError("外挂处理 = 技能模块009");
                GameManager.Instance.FreezeAC();
            }
        }

        // Compounding range percentages of 40%, 25% and 12%, tier 3 first.
        if (Utils.YFHaveSkId(10071, cSkList))
        {
            float[] ls_AtkRG_2 = new float[] { 0.12f, 0.25f, 0.4f };

            cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + cDPD.DataTrAttRG * ls_AtkRG_2[2] * Utils.YFHaveSk_Sum(10073, cSkList));
            cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + cDPD.DataTrAttRG * ls_AtkRG_2[1] * Utils.YFHaveSk_Sum(10072, cSkList));
            cDPD.DataTrAttRG = (float)(cDPD.DataTrAttRG + cDPD.DataTrAttRG * ls_AtkRG_2[0] * Utils.YFHaveSk_Sum(10071, cSkList));
            if (ls_AtkRG_2[0] >= 0.171 || ls_AtkRG_2[1] >= 0.3301 || ls_AtkRG_2[2] >= 0.4101)
            {
                Debug.LogError("外挂处理 = 技能模块008_xhq");
                GameManager.Instance.FreezeAC();
            }
        }

        // Adds attack equal to 13%, 8% and 5% of current max HP per tier-3, tier-2 and tier-1
        // count, read after the 11101 HP cut.
        if (Utils.YFHaveSkId(10211, cSkList))
        {
            float[] ls_att = new float[] { 0.05f, 0.08f, 0.13f };

            cDPD.DataTrAtt = (float)(cDPD.DataTrAtt + cDPD.DataTrHpMax * ls_att[2] * Utils.YFHaveSk_Sum(10213, cSkList));
            cDPD.DataTrAtt = (float)(cDPD.DataTrAtt + cDPD.DataTrHpMax * ls_att[1] * Utils.YFHaveSk_Sum(10212, cSkList));
            cDPD.DataTrAtt = (float)(cDPD.DataTrAtt + cDPD.DataTrHpMax * ls_att[0] * Utils.YFHaveSk_Sum(10211, cSkList));
            if (ls_att[0] >= 0.058 || ls_att[1] >= 0.0921 || ls_att[2] >= 0.13301)
            {
                Debug.LogError("外挂处理 = 技能模块011_xhq");
                GameManager.Instance.FreezeAC();
            }
        }

        // Compounding attack percentages of 70%, 50% and 35%, applied on top of the HP-derived
        // attack.
        if (Utils.YFHaveSkId(10111, cSkList))
        {
            float[] ls_att = new float[] { 0.35f, 0.5f, 0.7f };

            cDPD.DataTrAtt = (float)(cDPD.DataTrAtt + (cDPD.DataTrAtt * ls_att[2] + 0) * Utils.YFHaveSk_Sum(10113, cSkList));
            cDPD.DataTrAtt = (float)(cDPD.DataTrAtt + (cDPD.DataTrAtt * ls_att[1] + 0) * Utils.YFHaveSk_Sum(10112, cSkList));
            cDPD.DataTrAtt = (float)(cDPD.DataTrAtt + (cDPD.DataTrAtt * ls_att[0] + 0) * Utils.YFHaveSk_Sum(10111, cSkList));
            if (ls_att[0] >= 0.371 || ls_att[1] >= 0.5301 || ls_att[2] >= 0.7101)
            {
                Debug.LogError("外挂处理 = 技能模块003_xhq");
                GameManager.Instance.FreezeAC();
            }
        }
        // Attack is multiplied by 0.2, 0.6 and 0.8 per tier-3, tier-2 and tier-1 count, and HP by
        // one factor built from 1.7, 2.2 and 2.9.
        if (Utils.YFHaveSkId(10191, cSkList))
        {
            cDPD.DataTrAtt = cDPD.DataTrAtt * Mathf.Pow(0.200f, Utils.YFHaveSk_Sum(10193, cSkList));
            cDPD.DataTrAtt = cDPD.DataTrAtt * Mathf.Pow(0.600f, Utils.YFHaveSk_Sum(10192, cSkList));
            cDPD.DataTrAtt = cDPD.DataTrAtt * Mathf.Pow(0.800f, Utils.YFHaveSk_Sum(10191, cSkList));

            float[] liZiBlArr = new float[] { 1.7f, 2.2f, 2.9f };
            float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(10191, cSkList, liZiBlArr);
            Debug.Log("ls_bl = " + ls_bl);
            cDPD.DataTrHpMax = cDPD.DataTrHpMax * ls_bl;

        }

        // Tower type 2 discards the speed computed so far when it has 0–9 speed points and takes a
        // fixed table value instead: 0 and 1 both give 0.2, and 9 gives 4.5. With 10 points or
        // more it keeps the computed speed.
        if (cTrType == 2)
        {
            if (cPlayData.AttSPSpot == 0)
            {
                cDPD.DataTrAttSP = 0.2f;
            }
            else if (cPlayData.AttSPSpot == 1)
            {
                cDPD.DataTrAttSP = 0.2f;
            }
            else if (cPlayData.AttSPSpot == 2)
            {
                cDPD.DataTrAttSP = 0.6f;
            }
            else if (cPlayData.AttSPSpot == 3)
            {
                cDPD.DataTrAttSP = 1f;
            }
            else if (cPlayData.AttSPSpot == 4)
            {
                cDPD.DataTrAttSP = 1.5f;
            }
            else if (cPlayData.AttSPSpot == 5)
            {
                cDPD.DataTrAttSP = 2f;
            }
            else if (cPlayData.AttSPSpot == 6)
            {
                cDPD.DataTrAttSP = 2.5f;
            }
            else if (cPlayData.AttSPSpot == 7)
            {
                cDPD.DataTrAttSP = 3f;
            }
            else if (cPlayData.AttSPSpot == 8)
            {
                cDPD.DataTrAttSP = 3.5f;
            }
            else if (cPlayData.AttSPSpot == 9)
            {
                cDPD.DataTrAttSP = 4.5f;
            }
        }

        // Speed of 8 or more converts to attack with a smaller divisor and a larger base than the
        // main mode. Speed 14 gives 1 + 6 / 6 = 2, so an attack of 1000 becomes (1000 + 1200) × 2
        // = 4400.
        if (cDPD.DataTrAttSP >= 8)
        {
            double ls_bl = 1 + (cDPD.DataTrAttSP - 8) / 6;
            cDPD.DataTrAtt = (float)((cDPD.DataTrAtt + 1200) * ls_bl);
        }
        return cDPD;
    }

    /// <summary>
    /// 挂载各种技能buff
    /// </summary>
    /// <param name="cTrId"></param>
    /// <param name="cScrEy"></param>
    public static void 挂载各种技能buff给小兵(int cTrId, ScrEnemy_1CC cScrEy)
    {
        // Tower IDs outside 0–9 leave the enemy untouched.
        if (cTrId < 0 || cTrId >= 10) { return; }
        List<int> cTrSkId = DF.pDt.Sklist[cTrId];
        // Each poison layer encodes the tower and the tier. For tier i, the count from
        // Utils.含有某技能低中高分别个数 adds that many entries of i + 1 + cTrId × 10, so tower 2 with counts
        // {1, 0, 2} adds 21, 23 and 23.
        if (Utils.YFHaveSkId(17101, cTrSkId))
        {
            int[] lsNumArr = Utils.含有某技能低中高分别个数(17101, cTrSkId);
            for (int i = 0; i < lsNumArr.Length; i++)
            {
                for (int j = 0; j < lsNumArr[i]; j++)
                {
                    cScrEy.中毒层数组.Add(i + 1 + cTrId * 10);
                }
            }
        }
        // The flag makes this slow apply only once per enemy. The move-speed factor is chosen by
        // Utils.GetBlByLv from the skill level and the values 0.8771, 0.6888 and 0.43211.
        if (cScrEy.是否被寒冰过 == false && Utils.YFHaveSkId(12021, cTrSkId))
        {
            cScrEy.是否被寒冰过 = true;
            float[] liZiBlArr = new float[] { 0.8771f, 0.6888f, 0.43211f };
            int lvNum = Utils.GetSkLv(12021, cTrSkId);
            float ls_bl = Utils.GetBlByLv(lvNum, liZiBlArr);
            cScrEy.MoveSP *= ls_bl;
        }

        // Attack-speed counterpart, also applied once per enemy. GetAtkCD is called straight after
        // with the reduced speed.
        if (cScrEy.是否被冰心过 == false && Utils.YFHaveSkId(12041, cTrSkId))
        {
            cScrEy.是否被冰心过 = true;
            float[] liZiBlArr = new float[] { 0.8771f, 0.7888f, 0.63211f };
            int lvNum = Utils.GetSkLv(12041, cTrSkId);
            float ls_bl = Utils.GetBlByLv(lvNum, liZiBlArr);
            cScrEy.AtkSP *= ls_bl;
            cScrEy.GetAtkCD(cScrEy.AtkSP);
        }

        // The level factor, between 0.0013211 and 0.0065433, is compared with Utils.GetR(0f, 1f).
        // When the factor is at least as large, ScrEnemyManageCC runs 执行某人的火葬流程 for this enemy and
        // tower.
        if (Utils.YFHaveSkId(12061, cTrSkId))
        {
            int lvNum = Utils.GetSkLv(12061, cTrSkId);
            float[] liZiBlArr = new float[] { 0.0013211f, 0.0021333f, 0.0065433f };
            float ls_bl = Utils.GetBlByLv(lvNum, liZiBlArr);
            if (ls_bl >= Utils.GetR(0f, 1f))
            {
                ScrEnemyManageCC.Instance.执行某人的火葬流程(cScrEy, cTrId);
            }
        }
    }
    public static void 挂载各种技能buff给小兵_Xhq(List<int> _SkIds,  XHQEnemy cScrEy )
    {

        // The XHQ slow also applies once per enemy, with stronger move-speed factors of 0.8, 0.5
        // and 0.2.
        if (!cScrEy.是否被寒冰过 && Utils.YFHaveSkId(12021, _SkIds))
        {
            cScrEy.是否被寒冰过 = true;
            float[] liZiBlArr = new float[] { 0.8f, 0.5f, 0.2f };
            int lvNum = Utils.GetSkLv(12021, _SkIds);
            float ls_bl = Utils.GetBlByLv(lvNum, liZiBlArr);
            cScrEy.MoveSp *= ls_bl;
        }
    }

    /// <summary>
    /// 向服务器发送的数据串
    /// </summary>
    public static void 向服务器发送的数据串()
    {

    }


    #region 技能三

    /// <summary>
    /// 释放者的技能三生效
    /// </summary>
    /// <param name="cTrId"></param>
    /// <param name="cAtk"></param>
    /// <returns></returns>
    public static float 计算伤害加持BySk(int cTrId, float cAtk, int cEyHp)
    {
        // Turns a tower's attack into hit damage, skill by skill. 11001 may multiply by 7, 11101
        // applies a factor, 11121 multiplies three per-tier factors, and 11141 applies a level
        // factor plus one Utils.GetR(0.6, 1.3) factor per count. A size-tiered multiplier follows,
        // then 11181 adds a share of the enemy's HP. IDs outside 0–9 return cAtk unchanged.
        if (cTrId < 0 || cTrId >= 10) { return cAtk; }
        List<int> cTrSkId = DF.pDt.Sklist[cTrId];


        if (Utils.YFHaveSkId(11001, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.1521f, 0.2521f, 0.402121f };
            float ls_bl = Utils.某技能每个等级系数之合(11001, cTrSkId, liZiBlArr);
            if (Utils.GetYFbyBl(ls_bl))
            {
                cAtk = cAtk * 7;
            }
        }

        if (Utils.YFHaveSkId(11101, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 1.2121f, 1.411f, 1.6221f };
            float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(11101, cTrSkId, liZiBlArr);
            cAtk = cAtk * ls_bl;
        }

        if (Utils.YFHaveSkId(11121, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.2211f, 0.41211f, 0.50121f };

            float[] XX = Utils.某技能每个等级分别得系数(11121, cTrSkId, liZiBlArr);
            cAtk = cAtk * XX[0] * XX[1] * XX[2];
        }

        if (Utils.YFHaveSkId(11141, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(11141, cTrSkId);
            float[] liZiBlArr = new float[] { 1.512f, 2.311f, 3.311f };
            cAtk = cAtk * Utils.GetBlByLv(cLvNum, liZiBlArr);

            int num = Utils.YFHaveSk_Sum(11141, cTrSkId) + Utils.YFHaveSk_Sum(11142, cTrSkId) + Utils.YFHaveSk_Sum(11143, cTrSkId);
            for (int i = 0; i < num; i++)
            {
                cAtk = cAtk * Utils.GetR(0.6f, 1.3f);
            }
        }

        // The size tiers are checked from the top, so only the first match applies. An attack of
        // 12000 falls in the 10000 tier and becomes about 29475 (× 2.45622); below 1000 nothing
        // changes.
        if (cAtk >= 50000000)
        {
            cAtk = cAtk * 9.21211f;
        }
        else if (cAtk >= 10000000)
        {
            cAtk = cAtk * 8.21121f;
        }
        else if (cAtk >= 5000000)
        {
            cAtk = cAtk * 7.2121f;
        }
        else if (cAtk >= 1000000)
        {
            cAtk = cAtk * 6.1212f;
        }
        else if (cAtk >= 500000)
        {
            cAtk = cAtk * 5.12312f;
        }
        else if (cAtk >= 100000)
        {
            cAtk = cAtk * 4.212123f;
        }
        else if (cAtk >= 50000)
        {
            cAtk = cAtk * 3.123121f;
        }
        else if (cAtk >= 10000)
        {
            cAtk = cAtk * 2.45622f;
        }
        else if (cAtk >= 5000)
        {
            cAtk = cAtk * 2.1202f;
        }
        else if (cAtk >= 1000)
        {
            cAtk = cAtk * 1.531f;
        }

        // The enemy-HP share is added after the size tiers, so they do not multiply it.
        if (Utils.YFHaveSkId(11181, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.02112f, 0.037665f, 0.056444f };
            float ls_bl = Utils.某技能每个等级系数之合(11181, cTrSkId, liZiBlArr);
            cAtk = cAtk + cEyHp * ls_bl;
        }

        // Results of 1.9e9 or more, and of −9999999 or less, are both set to 1.9e9.
        if (cAtk <= -9999999f || cAtk >= 1900000000) { cAtk = 1900000000; }
        return cAtk;
    }
    public static float 计算伤害加持BySk_Xhq(List<int> _SkIds, float cAtk, long cEyHpCur)
    {
        // In this mode the enemy-HP share comes first, so every later multiplier scales it too.
        // The crit multiplies by 9, and 11141 multiplies by its level factor times (tier-2 count +
        // tier-3 count + 1) before the random factors.
        if (Utils.YFHaveSkId(11181, _SkIds))
        {
            float[] liZiBlArr = new float[] { 0.00512f, 0.007311f, 0.013120f };
            float ls_bl = Utils.某技能每个等级系数之合(11181, _SkIds, liZiBlArr);
            cAtk = cAtk + cEyHpCur * ls_bl;
        }

        if (Utils.YFHaveSkId(11001, _SkIds))
        {
            float[] liZiBlArr = new float[] { 0.1511f, 0.2521f, 0.41211f };
            float ls_bl = Utils.某技能每个等级系数之合(11001, _SkIds, liZiBlArr);
            if (Utils.GetYFbyBl(ls_bl))
            {
                cAtk = cAtk * 9;
            }
        }
        if (Utils.YFHaveSkId(11141, _SkIds))
        {
            int cLvNum = Utils.GetSkLv(11141, _SkIds);
            float[] liZiBlArr = new float[] { 1.3f, 1.8f, 2.5f };
            cAtk = cAtk * Utils.GetBlByLv(cLvNum, liZiBlArr) * (Utils.YFHaveSk_Sum(11142, _SkIds) + Utils.YFHaveSk_Sum(11143, _SkIds) + 1);

            int num = Utils.YFHaveSk_Sum(11141, _SkIds) + Utils.YFHaveSk_Sum(11142, _SkIds) + Utils.YFHaveSk_Sum(11143, _SkIds);
            for (int i = 0; i < num; i++)
            {
                cAtk = cAtk * Utils.GetR(0.6f, 1.3f);
            }
        }
        if (Utils.YFHaveSkId(11101, _SkIds))
        {
            float[] liZiBlArr = new float[] { 1.512f, 2.4121f, 3.92121f };
            float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(11101, _SkIds, liZiBlArr);
            cAtk = cAtk * ls_bl;
        }

        return cAtk;
    }



    /// <summary>
    /// 释放者的技能三生效
    /// </summary>
    /// <param name="cTrId"></param>
    /// <param name="cAtk"></param>
    /// <returns></returns>
    public static void 返回给释放者的效果BySk(int cTrId, float cAtk)
    {

        // Life steal for IDs 0–9, skipped while the tower is at 0 HP or below. The share is 0.27,
        // 0.16 and 0.09 per tier-3, tier-2 and tier-1 count. One tier-3 and one tier-1 count give
        // 0.36, so a 1000 hit heals 360 + 54 = 414, capped at max HP.
        if (cTrId < 0 || cTrId >= 10) { return; }
        List<int> cTrSkId = DF.pDt.Sklist[cTrId];


        if (Utils.YFHaveSkId(11021, cTrSkId))
        {
            if (DF.playerData.HpCur[cTrId] <= 0) { return; }
            float ls_bl = 0.27f * Utils.YFHaveSk_Sum(11023, cTrSkId) +
                0.16f * Utils.YFHaveSk_Sum(11022, cTrSkId) +
                0.09f * Utils.YFHaveSk_Sum(11021, cTrSkId);

            DF.playerData.HpCur[cTrId] += cAtk * ls_bl + 54;
            if (DF.playerData.HpCur[cTrId] >= DF.pDt.DataTrHpMax[cTrId])
            {
                DF.playerData.HpCur[cTrId] = DF.pDt.DataTrHpMax[cTrId];
            }
            UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[cTrId].transform.position, "吸血+" + ((int)(cAtk * ls_bl) + 50), new Color(0, 255, 0), 1.5f);
        }
    }

    #endregion


    #region JJC模块

    /// <summary>
    /// 复活执着业务逻辑
    /// </summary>
    /// <param name="scrTower2CC">塔的参数</param>
    public static bool 复活执着业务逻辑(ScrTower2CC scrTower2CC)
    {
        // Called for a JJC tower at the point of falling. The revive skill 17041 is tried first
        // and restores full HP; if it does not fire, 17061 can leave the tower at 1 HP. Either
        // success returns true; the method returns false when neither fires.
        List<int> cTrSkId = scrTower2CC.Trdf.SkIds;

        if (Utils.YFHaveSkId(17041, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(17041, cTrSkId);
            float[] liZiBlArr = new float[] { 0.08121f, 0.2121f, 0.3521f };
            float ls_bl = Utils.GetBlByLv(cLvNum, liZiBlArr);
            Debug.Log("-><color=#9400D3>ls_skLv = " + cLvNum + "  ls_bl= " + ls_bl + "</color>");
            if (Utils.GetYFbyBl(ls_bl))
            {
                Debug.Log("-><color=#9400D3>塔 <" + scrTower2CC.name + "> 复活了!  bl=" + ls_bl + "</color>");
                scrTower2CC.Trdf.HpCur = scrTower2CC.Trdf.HpMax;
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(scrTower2CC.transform.position, "复活成功", new Color(255, 255, 0), 3.5f);
                return true;
            }
        }

        if (Utils.YFHaveSkId(17061, cTrSkId))
        {
            Debug.Log("-><color=#9400D3>塔<" + scrTower2CC.name + "> 存在<<执着>>类型技能开始检测</color>");
            float[] liZiBlArr = new float[] { 0.25121f, 0.5212f, 0.85211f };
            float ls_bl = Utils.GetBlByLv(Utils.GetSkLv(17061, cTrSkId), liZiBlArr);
            if (Utils.GetYFbyBl(ls_bl))
            {
                Debug.Log("-><color=#9400D3>塔 <" + scrTower2CC.name + "> 执着触发了!   bl=" + ls_bl + "</color>");
                scrTower2CC.Trdf.HpCur = 1;
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(scrTower2CC.transform.position, "坚持不懈", new Color(255, 255, 0), 3.5f);
                return true;
            }
        }
        return false;
    }

    #endregion

    /// <summary>
    /// 取得和自伤的bl
    /// </summary>
    /// <param name="cTrId"></param>
    /// <returns></returns>
    public static float GetTr反噬效果的Bl_BySk(int cTrId)
    {
        // Returns the skill-17081 factor chosen by level from 0.092121, 0.192121 and 0.352121. It
        // returns 0 for IDs outside 0–9 or for towers without the skill.
        if (cTrId < 0 || cTrId >= 10) { return 0; }
        List<int> cTrSkId = DF.pDt.Sklist[cTrId];
        if (Utils.YFHaveSkId(17081, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(17081, cTrSkId);
            float[] liZiBlArr = new float[] { 0.092121f, 0.192121f, 0.352121f };
            return Utils.GetBlByLv(cLvNum, liZiBlArr);
        }
        return 0;
    }


    #region 技能三
    #region 全局生效的技能类型
    /// <summary>
    /// 计算塔受伤的效果
    /// </summary>
    /// <param name="cTrId"></param>
    /// <param name="cAtk"></param>
    /// <returns></returns>
    public static float 计算Tr受伤效果(int cTrId, float cAtk)
    {
        // Filters incoming damage, which arrives as negative values from AddHpCur, through skills
        // 11041, 11121, 11101 and 11081 in that order. IDs outside 0–9 pass through unchanged.
        if (cTrId < 0 || cTrId >= 10) { return cAtk; }
        List<int> cTrSkId = DF.pDt.Sklist[cTrId];

        if (Utils.YFHaveSkId(11041, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.872f, 0.7882f, 0.68111f };
            float ls_bl = Utils.某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(11041, cTrSkId, liZiBlArr);
            cAtk = cAtk * ls_bl;

            // After scaling, results in [−6, 0) become 0 and everything else gets +6. With a
            // factor of 0.872, −100 becomes −87.2 + 6 = −81.2, and −5 becomes 0. An input of 0 is
            // not below 0, so it comes out as 6.
            if (cAtk < 0 && cAtk >= -6)
            {
                cAtk = 0;
            }
            else
            {
                cAtk += 6;
            }
        }
        if (Utils.YFHaveSkId(11121, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.89821f, 0.69777f, 0.4977842f };
            float ls_bl = Utils.某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(11121, cTrSkId, liZiBlArr);
            cAtk = cAtk * ls_bl;
        }
        // 11101 raises the damage taken by a factor built from 1.29811, 1.56622 and 2.12211,
        // alongside its attack factor in 计算伤害加持BySk.
        if (Utils.YFHaveSkId(11101, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 1.29811f, 1.56622f, 2.12211f };
            float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(11101, cTrSkId, liZiBlArr);
            cAtk = cAtk * ls_bl;
        }
        if (Utils.YFHaveSkId(11081, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.942f, 0.7082f, 0.62111f };
            float ls_bl = Utils.某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(11081, cTrSkId, liZiBlArr);
            cAtk = cAtk * ls_bl;
        }

        return cAtk;
    }

    #endregion

    #region 分裂箭技能  //分裂箭技能  //分裂箭技能  //分裂箭技能  //分裂箭技能  //分裂箭技能  //分裂箭技能  //分裂箭技能

    /// <summary>
    /// 分裂箭技能返回 攻速
    /// </summary>
    /// <param name="cTrSkId"></param>
    /// <returns></returns>
    public static float 分裂箭_返回攻速加成(List<int> cTrSkId)
    {
        // Attack-speed factor for the split arrow: 1 without skill 11161, otherwise 1 plus the
        // per-tier sum.
        float ls_attSpBl = 1;

        if (Utils.YFHaveSkId(11161, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.312931f, 0.6175211f, 0.81211f };
            ls_attSpBl = ls_attSpBl + Utils.某技能每个等级系数之合(11161, cTrSkId, liZiBlArr);
        }
        return ls_attSpBl;
    }

    /// <summary>
    /// 分裂箭  教程关！！！！！  教程关！！！！！  教程关！！！！！  教程关！！！！！  教程关！！！！！  教程关！！！！！  教程关！！！！！  教程关！！！！！  教程关！！！！！
    /// </summary>
    /// <param name="cTrSkId"></param>
    /// <returns></returns>
    public static int JCZX_分裂箭_业务逻辑(List<int> cTrSkId)
    {
        // Arrow count for the tutorial: 18 when skill 11161 is held and either the chance passes
        // or the wave is 3, otherwise 1. Without the skill, wave 3 still gives 1.
        int forNum = 1;

        if (Utils.YFHaveSkId(11161, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.112931f, 0.1675211f, 0.21211f };
            float ls_bl = Utils.某技能每个等级系数之合(11161, cTrSkId, liZiBlArr);
            if (Utils.GetYFbyBl(ls_bl) || DF.playerData.DataBoNum == 3)
            {
                forNum = 18;
            }
        }
        return forNum;
    }

    #endregion

    #region 垫底辣块


    /// <summary>
    /// 分裂箭  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！  小肥羊关！！！！！
    /// </summary>
    /// <param name="cTrSkId"></param>
    /// <returns></returns>
    public static int XHQ_分裂箭_业务逻辑(List<int> cTrSkId)
    {
        // XHQ arrow count: 36 when skill 11161's chance passes, otherwise 1.
        int forNum = 1;

        if (Utils.YFHaveSkId(11161, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(11161, cTrSkId);
            float[] liZiBlArr = new float[] { 0.05f, 0.15f, 0.2f };
            float ls_bl = Utils.某技能每个等级系数之合(11161, cTrSkId, liZiBlArr);
            if (Utils.GetYFbyBl(ls_bl))
            {
                forNum = 36;
            }
        }
        return forNum;
    }

    #endregion
    #endregion


    #region JCZX_辐照
    public static void JCZX_辐照_业务逻辑(int cTrID)
    {
        // Heals all four towers by the caster's max HP × a level factor (0.001–0.003) + 30, each
        // capped at its own maximum, then refreshes the tower, the panel and the floating text.
        // Example: a caster maximum of 20000 at factor 0.002 heals 70.
        List<int> cTrSkId = DF.pDt.Sklist[cTrID];
        if (Utils.YFHaveSkId(16001, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.001f, 0.002f, 0.003f };
            float bl = Utils.GetBlByLv(Utils.GetSkLv(16001, cTrSkId), liZiBlArr);
            for (int i = 0; i < 4; i++)
            {
                float ls_hp = (float)(DF.pDt.DataTrHpMax[cTrID] * bl + 30);
                DF.playerData.HpCur[i] += ls_hp;
                if (DF.playerData.HpCur[i] >= DF.pDt.DataTrHpMax[i])
                {
                    DF.playerData.HpCur[i] = DF.pDt.DataTrHpMax[i];
                }
                ScrTrManageCC.Instance.Tr_z[i].LoadHpCur(DF.playerData.HpCur[i]);
                ScrUIRightPanle.Instance.Set某个塔的HPCurUI(i, GetTrHpBl(i));
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[i].transform.position, "+" + (int)ls_hp, new Color(0, 255, 0), 1.5f);
            }
        }
    }
    public static void JCZX_辐照_业务逻辑JJC(int cTrID, int cFamily)
    {
        // JJC version. The factor is summed over tiers and +1 replaces +30. Family 0 targets the
        // player towers and any other family the enemy towers, and the floating text depends on
        // the 辐照 toggle. The caster's max HP is still read from DF.pDt.
        List<int> cTrSkId = DF.pDt.Sklist[cTrID];
        if (Utils.YFHaveSkId(16001, cTrSkId))
        {
            float[] liZiBlArr = new float[] { 0.001f, 0.002f, 0.003f };
            float ls_bl = Utils.某技能每个等级系数之合(16001, cTrSkId, liZiBlArr);
            for (int i = 0; i < 4; i++)
            {
                float ls_hp = (float)(DF.pDt.DataTrHpMax[cTrID] * ls_bl + 1);
                ScrTower2CC tempTr2CC;
                if (cFamily == 0)
                    tempTr2CC = JJCManagerCC.Instance.pTr_z[i];
                else
                    tempTr2CC = JJCManagerCC.Instance.eTr_z[i];
                tempTr2CC.Trdf.HpCur += ls_hp;
                if (tempTr2CC.Trdf.HpCur >= tempTr2CC.Trdf.HpMax)
                {
                    tempTr2CC.Trdf.HpCur = tempTr2CC.Trdf.HpMax;
                }
                if (JJCUIManagerCC.Instance.辐照toggle.isOn)
                {
                    Transform tempTs;
                    if (cFamily == 0)
                        tempTs = JJCManagerCC.Instance.pTr_z[i].transform;
                    else
                        tempTs = JJCManagerCC.Instance.eTr_z[i].transform;
                    JJCManagerCC.Instance.JJC飙血ShowFloatingText(tempTs.position, "+" + ls_hp, new Color(0, 255, 0), 1.5f);
                }

            }
        }
    }
    #endregion

    #region JJC

    #region 计数、攻速、范围
    /// <summary>
    /// Integer JJC damage, so each step truncates. The crit chance is the level factor from
    /// Utils.GetBlByLv minus 1, and success multiplies by 13. 11181 adds cEyHp / 20 in integer
    /// division times the level factor, so an enemy HP of 1000 contributes 50 × the factor.
    /// </summary>
    public static int 计算伤害加持BySkJJC(List<int> cTrSkId, int cAtk, int cEyHp)
    {
        if (Utils.YFHaveSkId(11001, cTrSkId))
        {
            if (Utils.GetYFbyBl(Utils.GetBlByLv(Utils.GetSkLv(11001, cTrSkId)) - 1))
            {
                cAtk = cAtk * 13;
            }
        }
        if (Utils.YFHaveSkId(11101, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(11101, cTrSkId);
            float[] liZiBlArr = new float[] { 1.2211f, 1.124f, 1.6211f };
            cAtk = (int)(cAtk * Utils.GetBlByLv(cLvNum, liZiBlArr));
        }
        if (Utils.YFHaveSkId(11121, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(11121, cTrSkId);
            float[] liZiBlArr = new float[] { 0.12f, 0.42f, 0.5221f };
            cAtk = (int)(cAtk * Utils.GetBlByLv(cLvNum, liZiBlArr));
        }
        if (Utils.YFHaveSkId(11141, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(11141, cTrSkId);
            float[] liZiBlArr = new float[] { 1.521f, 1.921f, 2.5f };
            cAtk = (int)(cAtk * Utils.GetBlByLv(cLvNum, liZiBlArr));

            int num = Utils.YFHaveSk_Sum(11141, cTrSkId) + Utils.YFHaveSk_Sum(11142, cTrSkId) + Utils.YFHaveSk_Sum(11143, cTrSkId);
            for (int i = 0; i < num; i++)
            {
                cAtk = (int)(cAtk * Utils.GetR(0.6f, 1.3f));
            }
        }


        if (Utils.YFHaveSkId(11181, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(11181, cTrSkId);
            float[] liZiBlArr = new float[] { 0.0213f, 0.03125f, 0.05221f };
            cAtk = cAtk + (int)(cEyHp / 20 * Utils.GetBlByLv(cLvNum, liZiBlArr));
        }
        return cAtk;
    }
    #endregion

    #region 技能三
    public static void 挂载各种技能buff给小兵JJC(List<int> cTrSkId, ScrEnemy_1CC cScrEy)
    {
        // In JJC, poison adds the skill level as a layer, on a chance factor chosen from 1.04,
        // 1.06 and 1.08 by level.
        if (Utils.YFHaveSkId(17101, cTrSkId))
        {
            int cLvNum = Utils.GetSkLv(17101, cTrSkId);
            float[] liZiBlArr = new float[] { 1.04f, 1.06f, 1.08f };
            if (Utils.GetYFbyBl(Utils.GetBlByLv(cLvNum, liZiBlArr)))
            {
                cScrEy.中毒层数组.Add(cLvNum);
            }
        }
    }

    public static void 返回给释放者的效果BySkJJC(ScrTower2CC cEyTr2CC)
    {
        // JJC life steal: AtkAA × a level factor (0.02, 0.05 or 0.2) + 1, capped at max HP. Towers
        // at 0 HP or below are skipped.
        if (cEyTr2CC.Trdf.HpCur <= 0) { return; }
        if (Utils.YFHaveSkId(11021, cEyTr2CC.Trdf.SkIds))
        {
            float ls_bl = Utils.GetBlByLv(Utils.GetSkLv(11021, cEyTr2CC.Trdf.SkIds), new float[] { 0.02f, 0.05f, 0.2f });

            cEyTr2CC.Trdf.HpCur += cEyTr2CC.Trdf.AtkAA * ls_bl + 1;
            if (cEyTr2CC.Trdf.HpCur >= cEyTr2CC.Trdf.HpMax)
            {
                cEyTr2CC.Trdf.HpCur = cEyTr2CC.Trdf.HpMax;
            }
            if (JJCUIManagerCC.Instance.吸血toggle.isOn)
            {
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(cEyTr2CC.transform.position, "吸血+" + ((int)(cEyTr2CC.Trdf.AtkAA * ls_bl) + 1), new Color(0, 255, 0), 1.5f);
            }
        }
    }

    public static void GetTr反噬效果的Bl_BySkJJC(ScrTower2CC cPlTr2CC, ScrTower2CC cEyTr2CC)
    {
        // Reflect from cPlTr2CC onto cEyTr2CC: the target's HP drops by AtkAA × factor + 1,
        // floored at 0. If cEyTr2CC is already at 0 HP the whole method returns here, which also
        // skips the counter-attack check below.
        if (Utils.YFHaveSkId(17081, cPlTr2CC.Trdf.SkIds))
        {
            float ls_bl = Utils.GetBlByLv(Utils.GetSkLv(17081, cPlTr2CC.Trdf.SkIds), new float[] { 0.05f, 0.15f, 0.35f });
            if (cEyTr2CC.Trdf.HpCur <= 0) { return; }
            cEyTr2CC.Trdf.HpCur -= cEyTr2CC.Trdf.AtkAA * ls_bl + 1;
            if (cEyTr2CC.Trdf.HpCur <= 0)
            {
                cEyTr2CC.Trdf.HpCur = 0;
            }
            if (JJCUIManagerCC.Instance.反噬toggle.isOn)
            {
                JJCManagerCC.Instance.JJC飙血ShowFloatingText(cEyTr2CC.transform.position, "反噬-" + ((int)(cEyTr2CC.Trdf.AtkAA * ls_bl) + 1), new Color(0, 255, 0), 1.5f);
            }
        }

        // Counter-attack: when the chance passes, Utils.GetTimeDicByKey is called with a key built
        // from "TowerCC_CD", the tower name and the family, plus 0.001f. The floating text shares
        // the 反噬 toggle.
        if (Utils.YFHaveSkId(17021, cPlTr2CC.Trdf.SkIds))
        {
            if (cEyTr2CC.Trdf.HpCur <= 0) { return; }

            if (Utils.GetYFbyBl(Utils.GetBlByLv(Utils.GetSkLv(17021, cPlTr2CC.Trdf.SkIds), new float[] { 0.08f, 0.25f, 0.38f })))
            {
                Utils.GetTimeDicByKey(("TowerCC_CD" + cPlTr2CC.name) + cPlTr2CC.Trdf.Family, 0.001f, "反击");
                if (JJCUIManagerCC.Instance.反噬toggle.isOn)
                {
                    JJCManagerCC.Instance.JJC飙血ShowFloatingText(cPlTr2CC.transform.position, "发起反击-", new Color(255, 255, 0), 1.8f);
                }
            }
        }

    }

    #endregion

    #endregion
}
