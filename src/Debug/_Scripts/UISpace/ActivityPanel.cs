/*
 * Builds and drives an in-game activity panel with six pages: a skill-book page, a product list, a
 * new-player gift list, online-time rewards, a two-row token reward track, and cumulative top-up
 * tiers. Start wires the buttons, sends the opening requests and picks the first page.
 * UpdateActivityInfo shows only the node that matches page, syncs the tab toggles and fills that
 * page from data held in DF. The token and top-up pages are filled from server responses passed to
 * UpdateJJLPanelInfo and UpdateLCPanel; GetJJL sends a claim and feeds its reply back into
 * UpdateJJLPanelInfo. Each ActivityTipInfo tab reaches the panel through the static Instance and
 * sets page before asking for a refresh.
 */
using ChatApp.Shared;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class ActivityPanel : MonoBehaviour
{
    #region 变量

    public Transform tipNode;
    public Transform contentNode;

    public Text dateRange;
    public Button gotoGetDiamond;
    public Button quiteBtn;

    public Text titleTip;
    public Text tipText;
    public Text timeText;

    public GameObject tip;

    //活动详情模板
    public GameObject actInfo_ad;
    public GameObject actInfo_iteam;
    public GameObject actInfo_time;
    public GameObject actInfo_np;
    public GameObject actInfo_lb;
    public GameObject actiInfo_LC;

    //活动属性的父物体
    public Transform skillsACNode;//技能书仓库
    public Transform npDataACNode;//萌新大放送
    public Transform npTimeACNode;//新人嘉年华
    public Transform onlineACNode;//在线奖励
    public Transform JJLGiftACNode;//将军令
    public Transform CZGiftACNode;//成长礼包(累计充值)

    //活动属性的ScrllView滚动的主体
    public Transform skillsACSP;
    public Transform npDataACSP;
    public Transform npTimeACSP;
    public Transform onlineACSP;

    //将军令
    public Transform jjlUpNode;
    public Transform jjlUpTextNode;
    public Transform jjlDownNode;
    public Transform jjlDownTextNode;

    //累计充值
    public Transform CzACSP;

    public Text 技能书仓库TipText;
    public Text 新人嘉年华TipText;
    public Text 萌新大放送TipText;
    public Text 在线奖励TipText;

    /// <summary>
    /// Current page; UpdateActivityInfo, UpdateInfoData and every tab's toggle handler read it to
    /// decide what to show, so it must be set before those calls.
    /// </summary>
    public ActivityTipName page = ActivityTipName.技能书仓库;

    public int typeNum;

    public int index;

    //活动面板的标题
    public Image titleText;
    public Sprite chineseActivity;
    public Sprite englishActivity;

    /// <summary>
    /// Set in Awake, so other scripts can only use it once this panel's Awake has run; a second
    /// panel would replace it.
    /// </summary>
    public static ActivityPanel Instance;
    #endregion
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Resets the shared red-dot counter to 2, then clears the sign-in mark; if no activity
        // marks remain, the counter is raised to 3.
        RedPotManger.activityBtnNum = 2;
        if (ScrUILeftPanle.Instance.ActivityRedPotType.Contains(ActivityRedPot.SignDays))
            ScrUILeftPanle.Instance.ActivityRedPotType.Remove(ActivityRedPot.SignDays);
        if (ScrUILeftPanle.Instance.ActivityRedPotType.Count == 0)
            RedPotManger.activityBtnNum += 1;

        GameManager.Instance.AdsStart();
        gotoGetDiamond.onClick.AddListener(delegate () {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.ShopPanel);
        });
        quiteBtn.onClick.AddListener(delegate () {
            UIManager.Instance.CloseUIAll();
        });

        GameManager.Instance.SendGetDayStageGift();
        GameManager.Instance.GetHasBuyACItemList();
        GetProductList();

        
        // With ads turned off, the skill-book tab and its node are hidden and the panel opens on
        // 新人嘉年华.
        page = DF.adsTog ? ActivityTipName.技能书仓库 : ActivityTipName.新人嘉年华;
        skillBookDepositoryBtn.gameObject.SetActive(DF.adsTog);
        skillsACNode.gameObject.SetActive(DF.adsTog);

        titleTip.text = TextDataManger.Instance.LocalLanguageDesc(462);
        tipText.text = TextDataManger.Instance.LocalLanguageDesc(463);
        timeText.text = TextDataManger.Instance.LocalLanguageDesc(464);

        技能书仓库TipText.text = TextDataManger.Instance.LocalLanguageDesc(478);
        新人嘉年华TipText.text = TextDataManger.Instance.LocalLanguageDesc(479);
        萌新大放送TipText.text = TextDataManger.Instance.LocalLanguageDesc(480);
        在线奖励TipText.text = TextDataManger.Instance.LocalLanguageDesc(481);

        // Language 0 takes the Chinese title sprite and any other value the English one;
        // SetNativeSize then resizes the image to fit the chosen sprite.
        if (DF.language==0)
            titleText.sprite = chineseActivity;
        else
            titleText.sprite = englishActivity;
        titleText.SetNativeSize();

        buyJJLBtn.onClick.AddListener(delegate () {
            Debug.Log("买将军令");
            GameManager.Instance.RequestOrder("JJL");

        });
        jjlHelpBtn.onClick.AddListener(delegate () {
            Debug.Log("将军令帮助文档");
            GameManager.Instance.OpenMessageBox("将军令帮助文档", 30, 1f, "普通弹窗", null);

        });
        gotoShopBtn.onClick.AddListener(delegate ()
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.ShopPanel);
            // The shop's 充值部 tab is picked 0.5 s later through a named timer, not right after
            // OpenUICloseOthers returns.
            TimerManager.Instance.AddTimer("gotoShopBtn", 0.5f, delegate {
                NewShopPanel.Instance.CheckTog(ShopType.充值部);
                NewShopPanel.Instance.CheckPanel(ShopType.充值部);
            });

        });
    }

    /// <summary>
    /// Awaits the product list and keeps it in DF.productList, then adds one actInfo_iteam per
    /// product under npTimeACSP, in list order. UpdateActivityInfo and UpdateInfoData later find
    /// each item by that position. On a null reply nothing is added and DF.productList keeps its
    /// old value.
    /// </summary>
    async void GetProductList()
    {
        var product = await NetManager.Instance.GameService.ProductList();
        if (product!=null)
        {
            DF.productList = product;
            foreach (var item in DF.productList)
            {
                GameObject go = Instantiate(actInfo_iteam, npTimeACSP.transform.position, Quaternion.identity, npTimeACSP);
                go.transform.localScale = Vector3.one;
                go.GetComponent<ActivityIteam>().UpdateActivityInfo(item);
                // All product toggles join the ToggleGroup on npTimeACSP, so only one product can
                // be selected at a time.
                go.GetComponent<ActivityIteam>().Select.group = npTimeACSP.GetComponent<ToggleGroup>();
            }
        }
    }

    //打开活动面板时候调用
    public void IntActivityPanel()
    {
        GameManager.Instance.CloseWaitingPanel();
        UpdateActivityInfo();
    }
    /// <summary>
    /// Turns on only the node for page and sets each tab toggle's isOn to match. Setting isOn can
    /// raise the toggles' own change events, and their handlers read page, so page must already
    /// hold the new value. The online page has no toggle here.
    /// </summary>
    public void UpdateActivityInfo()
    {
        GameManager.Instance.CloseWaitingPanel();
        
        skillsACNode.gameObject.SetActive(page==ActivityTipName.技能书仓库);
        npTimeACNode.gameObject.SetActive(page == ActivityTipName.新人嘉年华);
        npDataACNode.gameObject.SetActive(page == ActivityTipName.萌新大放送);
        onlineACNode.gameObject.SetActive(page == ActivityTipName.在线奖励);
        JJLGiftACNode.gameObject.SetActive(page == ActivityTipName.成长礼包);
        CZGiftACNode.gameObject.SetActive(page == ActivityTipName.累充奖励);
        skillGroupToggle.isOn = page == ActivityTipName.技能书仓库;
        cuteNewToggle.isOn = page == ActivityTipName.新人嘉年华;
        newPlayerToggle.isOn = page == ActivityTipName.萌新大放送;
        grownToggle.isOn = page == ActivityTipName.成长礼包;
        lcToggle.isOn = page == ActivityTipName.累充奖励;

        switch (page)
        {
            case ActivityTipName.技能书仓库:
                // Updates the prebuilt children of skillsACSP by index. This expects at least
                // DF.SignContents.Count children, with DF.SignDays in step with DF.SignContents.
                for (int i = 0; i < DF.SignContents.Count; i++)
                {
                    skillsACSP.GetChild(i).GetComponent<activityADInfo>().UpdateActivityInfo(DF.SignContents[i], DF.SignDays[i]);
                }
                break;
            case ActivityTipName.新人嘉年华:
                if (DF.productList.Length!=0)
                {
                    for (int i = 0; i < DF.productList.Length; i++)
                    {
                        npTimeACSP.GetChild(i).GetComponent<ActivityIteam>().UpdateActivityInfo(DF.productList[i]);
                    }
                }
                break;
            case ActivityTipName.萌新大放送:
                for (int i = 0; i < DF.NewPlayerGift.Count; i++)
                {
                    npDataACSP.GetChild(i).GetComponent<activityNPInfo>().UpdateNPInfo(DF.NewPlayerGift[i], i + 1);
                }

                break;
            case ActivityTipName.在线奖励:
                // Destroy takes effect at the end of the frame, so childCount stays fixed during
                // this loop and every old row is removed before the list is rebuilt from
                // DF.actOnlineTimeList.
                for (int i = 0; i < onlineACSP.childCount; i++)
                {
                    Destroy(onlineACSP.GetChild(i).gameObject);
                }
                foreach (var item in DF.actOnlineTimeList)
                {
                    GameObject go = Instantiate(actInfo_time, onlineACSP.transform.position, Quaternion.identity, onlineACSP);
                    go.transform.localScale = Vector3.one;
                    go.GetComponent<ActivityOnlineTimeInfo>().UpdateActivityInfo(item);
                }
                break;
            case ActivityTipName.成长礼包:
                // These two pages are not filled here; the work is handed to GameManager.
                GameManager.Instance.InitJJLData();
                break;
            case ActivityTipName.累充奖励:
                GameManager.Instance.InitLCPanel();
                break;
            default:
                break;
        }
        

    }

    //初始化信息
    public void UpdateInfoData()
    {
        // Refreshes the current page's existing children in place, without creating or destroying
        // any. The online case indexes rows that UpdateActivityInfo built, so it needs at least
        // DF.actOnlineTimeList.Count rows. The token and top-up pages are left unchanged.
        switch (page)
        {
            case ActivityTipName.技能书仓库:
                for (int i = 0; i < DF.SignContents.Count; i++)
                {
                    skillsACSP.GetChild(i).GetComponent<activityADInfo>().UpdateActivityInfo(DF.SignContents[i], DF.SignDays[i]);
                }
                titleTip.text = TextDataManger.Instance.LocalLanguageDesc(462);
                tipText.text = TextDataManger.Instance.LocalLanguageDesc(463);
                timeText.text = TextDataManger.Instance.LocalLanguageDesc(464);
                break;
            case ActivityTipName.新人嘉年华:
                for (int i = 0; i < DF.productList.Length; i++)
                {
                    npTimeACSP.GetChild(i).GetComponent<ActivityIteam>().UpdateActivityInfo(DF.productList[i]);
                }
                break;
            case ActivityTipName.萌新大放送:
                for (int i = 0; i < DF.NewPlayerGift.Count; i++)
                {
                    npDataACSP.GetChild(i).GetComponent<activityNPInfo>().UpdateNPInfo(DF.NewPlayerGift[i], i + 1);
                }
                break;
            case ActivityTipName.在线奖励:
                for (int i = 0; i < DF.actOnlineTimeList.Count; i++)
                {
                    onlineACSP.GetChild(i).GetComponent<ActivityOnlineTimeInfo>().UpdateActivityInfo(DF.actOnlineTimeList[i]);
                }
                break;
            case ActivityTipName.成长礼包:
                break;
            case ActivityTipName.累充奖励:

                break;
            default:
                break;
        }


    }

    public int 累计时间 = 900;

    public List<int> 每个广告的状态 = new List<int>();

    
    public GameObject skillBookDepositoryBtn;
    public Toggle skillGroupToggle;
    public Toggle cuteNewToggle;
    public Toggle newPlayerToggle;
    public Toggle grownToggle;
    public Toggle lcToggle;
    #region 将军令

    private GeneralTokenResponse jjlData;
    public Text jjlTimeText;
    public Button buyJJLBtn;
    public Text buyJJLBtnText;
    public Button jjlHelpBtn;

    public Image layerSlider;

    public Button gotoShopBtn;

    /// <summary>
    /// Position counter shared by the two loops in UpdateJJLPanelInfo; it is set to 0 before each
    /// loop so both match DF.jjlUpData entries to children by order.
    /// </summary>
    private int jjlnum;

    //更新将军令信息
    public void UpdateJJLPanelInfo(GeneralTokenResponse data)
    {
        jjlData = data;

        Debug.Log(" 1 ActivityPanel UpdateJJLPanelInfo DF.scAward : " + DF.scAward);
        // The token reply and the top-up reply both overwrite DF.scAward with their ChargeState,
        // so the last reply received wins.
        DF.scAward = data.ChargeState;
        Debug.Log(" 2 ActivityPanel UpdateJJLPanelInfo  DF.scAward : " + DF.scAward);
        // The buy button is enabled only while the token is not valid.
        buyJJLBtn.interactable = !data.IsValid;
        if (!data.IsValid)
        {
            jjlTimeText.text = "数倍的资源祝你成长 !";
            
            

        }
        else
        {
            jjlTimeText.text = "月底到期结算清空";
        }
        jjlnum = 0;

        // Each DF.jjlUpData entry, keyed by level, owns the child at the same position under all
        // four row nodes, so those nodes need at least as many children as entries.
        foreach (var item in DF.jjlUpData)
        {
            

            Button gotoBtn = jjlUpNode.GetChild(jjlnum).GetComponent<Button>();

            // The upper button needs DataBoNum at or above the key and a step not already in
            // OffSteps; keys 6 and 25 are never enabled here.
            gotoBtn.interactable = DF.playerData.DataBoNum >= item.Key && item.Key != 6 && item.Key != 25 && !data.OffSteps.Contains(item.Key);

            if (!data.OffSteps.Contains(item.Key))
            {
                gotoBtn.transform.Find("Text").GetComponent<Text>().text = item.Value;
            }
            else
            {
                gotoBtn.transform.Find("Text").GetComponent<Text>().text = "已领取";
            }
            jjlUpTextNode.GetChild(jjlnum).GetComponent<Text>().text = item.Key + "";
            // Old listeners are removed first so repeated refreshes don't stack handlers. The
            // lambda captures this iteration's item, so each button claims its own key: type 1 for
            // the upper row, type 2 for the lower row.
            gotoBtn.onClick.RemoveAllListeners();
            gotoBtn.onClick.AddListener(delegate ()
            {
                Debug.Log("正常礼包领取");
                GetJJL(1, item.Key.ToString());
            });


            Button qtyBtn = jjlDownNode.GetChild(jjlnum).GetComponent<Button>();
            // The lower button also needs a valid token, and claimed steps come from OnSteps
            // rather than OffSteps.
            qtyBtn.interactable = DF.playerData.DataBoNum >= item.Key && data.IsValid && !data.OnSteps.Contains(item.Key);
            if (!data.OnSteps.Contains(item.Key))
            {
                qtyBtn.transform.Find("Text").GetComponent<Text>().text = DF.jjlDownData[item.Key];
            }
            else
            {
                qtyBtn.transform.Find("Text").GetComponent<Text>().text = "已领取";
            }
            jjlDownTextNode.GetChild(jjlnum).GetComponent<Text>().text = item.Key + "";
            qtyBtn.onClick.RemoveAllListeners();
            qtyBtn.onClick.AddListener(delegate ()
            {
                Debug.Log("充值礼包领取");
                GetJJL(2, item.Key.ToString());
            });


            ScrUIRightPanle.Instance.刷新塔的各项属性();

            jjlnum++;
        }
        jjlnum = 0;
        List<int> layerId = new List<int>();
        // Finds the first key at or above DataBoNum and sets the fill from it. For example, with
        // keys 5, 10, 15 and DataBoNum 12, the match is 15 at position 2: temp1=2, temp2=5,
        // num1=0.017*0.4=0.0068, num2=1.48/57≈0.0260, fill≈0.0328. If no key qualifies, the fill
        // keeps its old value.
        foreach (var item in DF.jjlUpData)
        {
            layerId.Add(item.Key);
            if (DF.playerData.DataBoNum <= item.Key)
            {
                if (DF.playerData.DataBoNum > 1)
                {
                    int temp1 = DF.playerData.DataBoNum - layerId[jjlnum - 1];
                    int temp2 = item.Key - layerId[jjlnum - 1];
                    double num1 = 0.017 * ((double)temp1 / (double)temp2);
                    Debug.Log("temp1 = " + temp1);
                    Debug.Log("temp2 = " + temp2);
                    Debug.Log("num1 " + num1);

                    double num2 = (jjlnum - 0.52) / (double)57;
                    layerSlider.fillAmount = (float)(num1 + num2);
                    Debug.Log("num1 :"+ num1 + " num2 :"+ num2+" fillAmount : " + (float)(num1 + num2));
                }
                else if (DF.playerData.DataBoNum == 1)
                {
                    layerSlider.fillAmount = 0.007894737f;
                }
                else
                {
                    layerSlider.fillAmount = 0;
                }
                break;
            }
            jjlnum++;
        }
    }

    //领取奖励
    bool isGetGeneralTokenRewardProcess = false;
    /// <summary>
    /// The flag drops taps made while a claim is in flight. It is cleared in finally, so a failed
    /// request doesn't block later claims. A reply's data is applied through GameManager first and
    /// then redrawn here.
    /// </summary>
    public async void GetJJL(int type, string layer)
    {
        if (isGetGeneralTokenRewardProcess)
        {
            return;
        }
        isGetGeneralTokenRewardProcess = true;


        GeneralTokenResponse data;
        try
        {
            data = await NetManager.Instance.GameService.GetGeneralTokenReward(type, int.Parse(layer));
        }
        finally
        {
            isGetGeneralTokenRewardProcess = false;
        }
        if (data != null)
        {
            GameManager.Instance.JJLCheckResult(data);

            UpdateJJLPanelInfo(data);


        }
    }

    #endregion

    #region 累计礼包
    private RechargeResponse lcData;

    /// <summary>
    /// Reads lcData, so UpdateLCPanel stores the response before it creates any rows.
    /// </summary>
    public void NewLCModle(int key, string value, bool tog, int index)
    {
        GameObject go = Instantiate(actiInfo_LC, CzACSP.position, Quaternion.identity, CzACSP);

        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        go.GetComponent<activityLCInfo>().UpdateActivityInfo(key, value, lcData, index);
        go.SetActive(tog);
    }

    public void UpdateLCPanel(RechargeResponse data)
    {
        lcData = data;


        Debug.Log(" 1 ActivityPanel UpdateLCPanel  DF.scAward : " + DF.scAward);
        DF.scAward = data.ChargeState;
        Debug.Log(" 2 ActivityPanel UpdateLCPanel DF.scAward : " + DF.scAward);


        // Old tier rows are destroyed at the end of the frame; the new rows are added alongside
        // them until then.
        if (CzACSP.childCount > 0)
        {
            for (int i = 0; i < CzACSP.childCount; i++)
            {
                Destroy(CzACSP.GetChild(i).gameObject);
            }
        }

        // Counts unclaimed tiers whose amount Total has not reached yet. Because the check comes
        // before the increment, only the first three such tiers stay visible.
        int temp2 = 0;
        foreach (var item in DF.CZTotal)
        {
            if (data.Steps.Contains(item.Value.index))
            {
                // Of the claimed tiers, only the one with the highest step index stays visible.
                // For example, with Steps {1,2}, tier 2 shows and tier 1 is hidden.
                NewLCModle(item.Key, item.Value.str, item.Value.index == data.Steps.Max(), item.Value.index);
            }
            else
            {
                // An unclaimed tier shows when Total reaches its key. For example, with Total 150
                // and keys 100, 300, 600, 1000, 2000: 100, 300, 600 and 1000 show, and 2000 is
                // hidden as the fourth unreached tier.
                NewLCModle(item.Key, item.Value.str, data.Total >= item.Key || temp2 < 3, item.Value.index);
                if (data.Total < item.Key)
                {
                    temp2++;
                }
            }

        }

        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }
    #endregion
}

/// <summary>
/// Pairs a tab label with its page; ActivityTipInfo.UpdateTipInfo copies both onto a tab.
/// </summary>
public class ActivityTip
{
    public string name;
    public ActivityTipName type;
}
