/*
 * Shows one backpack item and lets the player use it or switch auto-study on and off.
 * UpdateStudyPanelShowInfo fills the view and sets trID, and 刷新数量, the use button and the IsStudy
 * message all read that value. Update polls every 500 ms, so item counts in DF.bpItemDataDic and
 * the DF.isAutoStudy indicator stay current without a direct call. IsStudy takes the server's new
 * skill list, reports the first slot that changed, stores the list and recomputes the tower's
 * stats.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包中选中的道具 对当前选中的塔(GameData.tid)使用
/// </summary>
public class StudySkillPanel : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the most recently awakened panel; it is null before any Awake has run.
    /// </summary>
    public static StudySkillPanel instance;
    //当前显示的道具id
    public int trID;
    //资质类型 1血量 2攻击 3攻速 4范围
    public int selectAp = 1;

    public Image icon;
    public Text nameText;
    public Text descText;
    public Text countText;
    public Button useBtn;
    public Button autoBtn;
    public GameObject 自动学习中;
    //药水和洗点需要选择资质
    public GameObject apGroup;
    public Button quiteBtn;

    /// <summary>
    /// Starts at the tick count when the component is created, so the first poll runs once the
    /// clock moves past it; each poll then pushes it 500 ms ahead.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;
    const int timeSpanMs = 500;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        useBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.CheckSkillBookNetType(trID, selectAp);
        });
        autoBtn.onClick.AddListener(() =>
        {
            // Each click records the current GameData.tid, so switching auto-study off also
            // overwrites DF.autoStudyTownID.
            DF.isAutoStudy = !DF.isAutoStudy;
            DF.autoStudyTownID = GameData.tid;
            CheckAutoBtn();
        });
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.StudySkillPanel);
        });
        // Makes the indicator match the flag before the first poll.
        CheckAutoBtn();
    }

    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        刷新数量();
        CheckAutoBtn();
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    //显示选中的道具
    public void UpdateStudyPanelShowInfo(int id)
    {
        trID = id;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(id));
        nameText.text = GameData.GetIteamName(id);
        descText.text = GameData.GetIteamDesc(id);
        // Integer division groups ids by all but their last digit. For example, 500013 / 10 =
        // 50001, so ids 500010–500019 and 500050–500059 show the aptitude choice.
        apGroup.SetActive(id / 10 == 50001 || id / 10 == 50005);
        //只有绿色技能书可以自动学习
        autoBtn.gameObject.SetActive(GameData.GetIteamType(id) == 1 && GameData.GetIteamRarity(id) == 1);
        刷新数量();
    }

    void 刷新数量()
    {
        // Only a missing key disables the button; a key that is present with count 0 leaves it
        // enabled.
        if (DF.bpItemDataDic.ContainsKey(trID))
        {
            countText.text = DF.bpItemDataDic[trID].count.ToString();
            useBtn.interactable = true;
        }
        else
        {
            NoIteam();
        }
    }

    //道具用完了
    public void NoIteam()
    {
        countText.text = "0";
        useBtn.interactable = false;
    }

    public void CheckAutoBtn()
    {
        自动学习中.SetActive(DF.isAutoStudy);
    }

    /// <summary>
    /// 学习技能书的结果
    /// </summary>
    /// <param name="sks">服务器返回的技能</param>
    /// <param name="trID">塔id</param>
    public void IsStudy(List<int> sks, int trID)
    {
        // Here trID is the parameter and indexes the player's skills; the item name in the message
        // comes from this.trID, the item on display.
        var oldSks = DF.playerData.skills[trID].skills;
        // When the list lengths differ, no message is shown, but the list is still replaced.
        if (oldSks.Count == sks.Count)
        {
            string 技能书 = "<color=#9B30FFff>" + GameData.GetIteamName(this.trID) + "</color> ";
            int i = 0;
            // Finds the first index that differs. For example, old [3,7,9] and new [3,8,9] stop at
            // i=1, and the message names skill 7, the old one.
            while (i < sks.Count && oldSks[i] == sks[i])
            {
                i++;
            }
            if (i == sks.Count)
            {
                GameManager.Instance.OpenMessageBox(技能书 + Singleton<TextDataManger>.Instance.LocalLanguageDesc(79), 40, 1f, "普通弹窗");//神秘的力量将这绑技能书修改为了自己
            }
            else
            {
                GameManager.Instance.OpenMessageBox(技能书 + Singleton<TextDataManger>.Instance.LocalLanguageDesc(77) + "<color=#00ffffff>" + GameData.GetSkillName(oldSks[i]) + "</color> ", 40, 1f, "普通弹窗");//技能从" " 变更为
            }
        }
        // Stores the caller's list itself, then recomputes DF.pDt from the updated player data.
        DF.playerData.skills[trID].skills = sks;
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }
}
