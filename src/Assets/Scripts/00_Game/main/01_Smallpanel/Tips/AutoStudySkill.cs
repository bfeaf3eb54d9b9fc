/*
 * Runs automatic skill-book study while DF.isAutoStudy is set. Update ticks every 100 ms, and
 * SendTakeSkillBookMessage picks a random eligible backpack book through RandomSkillBook and asks
 * the server to use it on DF.autoStudyTownID. On success, UseIteam takes one copy out of the
 * backpack and IsStudy stores the returned skill list and recomputes tower stats. IsStudy stops
 * the loop when the list grows; result -2 or finding no book also stops it. The num counter tracks
 * books used in the current run and resets whenever auto study is off.
 */
using System;
using System.Collections.Generic;
using ATM;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class AutoStudySkill : MonoBehaviour
{
    /// <summary>
    /// Books consumed in the current run, shown by IsStudy in the HUD and the result box.
    /// </summary>
    private int num = 0;
    // 计数器
    private int nextSendTickCount = Environment.TickCount;
    // 发送时间
    private const int timeSpanMs = 100;

    // 开锁
    private bool isTakeSkillBookProgress = false;



    // Start is called before the first frame update
    void Start()
    {
        num = 0; ;
    }

    // Update is called once per frame
    void Update()
    {
        // Throttles to at most one attempt per 100 ms. The in-flight flag in
        // SendTakeSkillBookMessage keeps a slow reply from overlapping a new request.
        if (Environment.TickCount <= this.nextSendTickCount) { return; }
        if (DF.isAutoStudy)
        {
            SendTakeSkillBookMessage(DF.autoStudyTownID);
        }
        else
        {
            num = 0;
        }

        this.nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// 随机技能书
    /// </summary>
    /// <returns></returns>
    public int RandomSkillBook()
    {
        // Candidates are backpack keys with rarity 1 and type 1, and 0 is returned when there are
        // none. Integer Random.Range excludes the upper bound, so any index from 0 to Count-1 can
        // be picked.
        List<int> tempID = new List<int>();
        foreach (var item in DF.bpItemDataDic)
        {
            if (GameData.GetIteamRarity(item.Key) == 1 && GameData.GetIteamType(item.Key) == 1)
            {
                tempID.Add(item.Key);
            }
        }
        if (tempID.Count > 0)
        {
            int temp = UnityEngine.Random.Range(0, tempID.Count);

            return tempID[temp];
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// 发送服务器进行学习
    /// </summary>
    public async void SendTakeSkillBookMessage(int _townID)
    {
        // takeType is set before any check, even when no book is found.
        DF.takeType = 2;

        int tempID = RandomSkillBook();
        if (tempID != 0)
        {
            // 防止连续点击多次
            if (isTakeSkillBookProgress)
            {
                return;
            }
            // Set before the await and cleared right after it or in the catch, so the 100 ms ticks
            // return early while a request is pending.
            isTakeSkillBookProgress = true;

            try
            {
                var res = await NetManager.Instance.GameService.TakeSkillBook(tempID, _townID);
                isTakeSkillBookProgress = false;
                switch (res.Result)
                {
                    // -1 only shows a message, so auto study retries on the next tick. -2 removes
                    // the item from the client backpack and stops auto study. Codes other than -1,
                    // -2 and 1 do nothing.
                    case -1:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353), 35);
                        break;
                    case -2:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(296), 35);
                        GameManager.Instance.ClearItem(tempID);
                        DF.isAutoStudy = false;
                        DF.NetBugNum++;
                        break;
                    case 1:
                        // Consumes the book locally first, then copies the server's skill ids into
                        // a list for IsStudy.
                        UseIteam(tempID);
                        List<int> tempId = new List<int>();
                        foreach (int id in res.SkillIds)
                        {
                            tempId.Add(id);
                        }
                        IsStudy(tempId, _townID, tempID);
                        break;
                }
            }
            catch (Exception e)
            {
                isTakeSkillBookProgress = false;
                Debug.LogException(e);
            }
        }
        else
        {
            // With no eligible book, auto study stops and the shortage message appears.
            DF.isAutoStudy = false;
            AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(296), 35);
        }
    }

    //更新背包各种物品
    public void UseIteam(int skillid)
    {
        // Expects skillid to be a key of DF.bpItemDataDic. A count of 1 removes the entry instead
        // of leaving 0, and the study panel is told if it is showing that item.
        num++;
        if (DF.bpItemDataDic[skillid].count == 1)
        {
            DF.bpItemDataDic.Remove(skillid);
            //更新Info
            if (StudySkillPanel.instance != null && StudySkillPanel.instance.trID == skillid)
            {
                StudySkillPanel.instance.NoIteam();
            }
        }
        else
        {
            DF.bpItemDataDic[skillid].count -= 1;
        }
        // The backpack data and any open backpack page are refreshed after each use.
        ATM.ATMTools.DisposeBackPackInfo();
        if (BackpackSysteam.instance != null)
        {
            BackpackSysteam.instance.UpdateBackPackPageInfo();
        }
    }

    public void IsStudy(List<int> sks, int trID, int skillid)
    {
        // A null list changes nothing.
        if (sks == null) { return; }
        var allSkill = DF.playerData.skills;
        // If the count matches the stored list, no skill was gained and the HUD shows num. If the
        // new list is longer, a result box shows num, the new count and the book name, and auto
        // study stops. If it is shorter, no message is shown.
        if (allSkill[trID].skills.Count == sks.Count) { GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(295) + num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(386)); }
        else if (allSkill[trID].skills.Count < sks.Count)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(358) + num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(357) + " <color=orange> " + sks.Count + "</color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(359) + "  <color=#9B30FFff>" + GameData.GetIteamName(skillid) + "</color> ", 40);
            DF.isAutoStudy = false;
            if (StudySkillPanel.instance != null) { StudySkillPanel.instance.CheckAutoBtn(); }
        }
        // For any non-null list, the stored list is replaced, DF.pDt is rebuilt from playerData
        // with 10f, and the tower attributes are then refreshed.
        DF.playerData.skills[trID].skills = sks;
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        ScrUIRightPanle.Instance.刷新塔的各项属性();


    }
}
