/*
 * Shows an item from DF.bpItemDataDicXHQ together with the current tower's aptitude values, and
 * applies that item to PropertiesPanele.Instance.townerData. CheckselecPanel sets iteamID. It
 * shows the use button and aptitude choice only for ids 500011–500013 and 500051–500053, then
 * refreshes the count and aptitude text. 使用道具 asks XHQManage to apply the item first. Only on a
 * nonzero result does it tell PropertiesPanele to consume the item and apply the change; otherwise
 * it shows a localized HUD message.
 */
using ATM;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 幻境 背包中选中的道具(资质药剂 洗点丹) 对当前塔使用, 并显示当前塔的资质
/// 技能书由 SkillBookXHQ 的 okBtn 学习
/// </summary>
public class StudySkillPanelXHQ : MonoBehaviour
{
    public static StudySkillPanelXHQ instance;
    //资质类型 1血量 2攻击 3攻速 4范围
    public int selectAp = 1;
    //当前显示的道具id
    public int iteamID;

    public Image icon;
    public Text nameText;
    public Text descText;
    public Text countText;
    public Button useBtn;
    public GameObject apGroup;
    public Button quiteBtn;
    //资质
    public Text hp_text;
    public Text att_text;
    public Text fireRate_text;
    public Text range_text;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        useBtn.onClick.AddListener(使用道具);
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.StudySkillPanelXHQ);
        });
    }

    public void UpdateStudyPanelZz(PlayerDataXhq data)
    {
        // Each value is scaled by 1000 and shown with one decimal. For example, Hp 0.0125 and
        // HpMax 0.02 display as "12.5 / 20.0".
        hp_text.text = (data.ZzTr.Hp * 1000).ToString("F1") + " / " + (data.ZzTr.HpMax * 1000).ToString("F1");
        att_text.text = (data.ZzTr.Atk * 1000).ToString("F1") + " / " + (data.ZzTr.AtkMax * 1000).ToString("F1");
        fireRate_text.text = (data.ZzTr.AtkSP * 1000).ToString("F1") + " / " + (data.ZzTr.AtkSPMax * 1000).ToString("F1");
        range_text.text = (data.ZzTr.AtkRG * 1000).ToString("F1") + " / " + (data.ZzTr.AtkRGMax * 1000).ToString("F1");
    }

    //显示选中的道具
    public void CheckselecPanel(int id)
    {
        iteamID = id;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(id));
        nameText.text = GameData.GetIteamName(id);
        descText.text = GameData.GetIteamDesc(id);
        // Both ranges are inclusive, so ids such as 500014 or 500050 hide the use button and the
        // aptitude choice.
        bool 资质道具 = (500011 <= id && id <= 500013) || (500051 <= id && id <= 500053);
        apGroup.SetActive(资质道具);
        useBtn.gameObject.SetActive(资质道具);
        CheckStudyPanelInfo();
        // Reads PropertiesPanele.Instance, so that panel must already exist when an item is
        // selected.
        UpdateStudyPanelZz(PropertiesPanele.Instance.townerData);
    }

    public void CheckStudyPanelInfo()
    {
        if (DF.bpItemDataDicXHQ.ContainsKey(iteamID))
        {
            countText.text = DF.bpItemDataDicXHQ[iteamID].count.ToString();
            useBtn.interactable = true;
        }
        else
        {
            NoIteam(iteamID);
        }
    }

    //道具用完了
    public void NoIteam(int id)
    {
        // Notices for any id other than the one on display are ignored, so they never zero this
        // panel's count.
        if (id != iteamID)
        {
            return;
        }
        countText.text = "0";
        useBtn.interactable = false;
    }

    void 使用道具()
    {
        var panel = PropertiesPanele.Instance;
        int id = iteamID;
        // Checks again at click time, because the count can reach zero after the item was shown.
        if (!DF.bpItemDataDicXHQ.ContainsKey(id))
        {
            NoIteam(id);
            return;
        }
        if (500051 <= id && id <= 500053)
        {
            // This branch counts only a positive int result as success.
            int num = XHQManage.Instance.使用了一个道具<int>(panel.townerData, id, selectAp);
            if (num > 0)
            {
                panel.UseIteamXHQ(id);
                panel.UseRollBackMedicine(num, selectAp);
                return;
            }
        }
        else if (500011 <= id && id <= 500013)
        {
            // This branch counts any nonzero double result as success, negative ones included.
            double addNum = XHQManage.Instance.使用了一个道具<double>(panel.townerData, id, selectAp);
            if (addNum != 0)
            {
                panel.UseIteamXHQ(id);
                panel.UseAptitudeMedicine(addNum, selectAp, panel.townerData);
                return;
            }
        }
        // Reached for ids outside both ranges, or when the manager's result did not count as
        // success.
        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(381));
    }
}
