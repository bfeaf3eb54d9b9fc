/*
 * A Unity component that runs the main in-game side panel. Awake fills the DF reward tables and
 * publishes Instance. Start localizes the labels, wires every button and toggle, and starts a
 * one-second System.Timers timer. Update is throttled to one pass per timeSpanMs and recomputes
 * button visibility, the Boss gate, red dots, the online-time award, damage statistics and the
 * per-slot composite skill icons. Reward and Boss requests are async calls to
 * NetManager.Instance.GameService that write results back into DF.playerData and then refresh the
 * gold display on ScrUIRightPanle. State is shared almost entirely through DF statics and
 * singletons such as GameManager, UIManager, RedPotManger and UIManageCC.
 */
using ATM;
using ChatApp.Shared;
using MagicOnion.Client;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using ZendaNix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ScrUILeftPanle : MonoBehaviour
{
    //单例
    public static ScrUILeftPanle Instance;
    public  GameObject          小兵头像Group;
    public  Image               小兵_红, 小兵_蓝;
    /// <summary>
    /// Start deactivates every entry in this list when DF.playerData.DataBoNum is 4 or lower.
    /// </summary>
    public  List<GameObject>    Tr伤害统计面板;
    /// <summary>
    /// RefreshUIVlText fills these texts from DF.DataTrAttValue and DF.DataTrDeathEnemy, indexes 0
    /// to 3, in the order Sun, Mof, Arr, Pao.
    /// </summary>
    public  Text                TrSun_AtkVl_Text,TrMof_AtkVl_Text,TrArr_AtkVl_Text,TrPao_AtkVl_Text,
                                TrSun_DeathVl_Text,TrMof_DeathVl_Text,TrArr_DeathVl_Text,TrPao_DeathVl_Text;
    //左上 Text
    public  Text                Text_Enemy剩余数量, Text_层Cur;
    //波 Boss
    public  Transform           GoBoos_Group;
    /// <summary>
    /// Update keeps exactly one of the two buttons active, choosing by the level sums checked near
    /// the end of Update; the 不满足 variant only counts clicks and shows hints.
    /// </summary>
    public  Button              GoBoos_Btn,GoBoos_Btn_不满足;
    /// <summary>
    /// Written once in Start as the sum of the four Lever values minus 4, over the cap Maxlv;
    /// Update does not rewrite it.
    /// </summary>
    public  Text                GoBoos_Text_不满足;
    public  int                 GoBoos_Color = 0;
    //退出按钮返回副本listbuttom
    public  Button              CloseFuBenPanelBtn, saveQuiteBtn;
    //右下角按钮组开关
    public  Transform           BtnGroup;
    public Button               SheZhi_Btn;
    public Button               ButtonGroupBtn;
    public Image                ButtonGroup, ButtonGroup_RP;

    //巫妖的外壳 第六塔角度
    public Slider               第六塔角度;
    public Button               FuBenBtn;
    public Image                fuben,fuben_RP;
    public Button               PVP_Btn;
    public Image                pvp,pvp_RP;
    public Button               RankPanel_Btn;
    public Image                rank,rank_RP;
    public Button               ShangCheng_Btn;
    public Image                shop,shop_RP;
    public List<ShopRedPot>     shopRedPotType;
    public Button               MarketMail_Btn;
    public Image                market,market_RP;
    public Toggle               射击Toggle;
    public Text                 射击Text;
    public GameObject           射击闪烁图;

    public Button               Activity_Btn;
    public Image                activity,activity_RP;
    public List<ActivityRedPot> ActivityRedPotType;

    public Button CjgPanelBtn;
    public Text cjgText;
    public Image cjg_RP;
    public Button CjgMiniBtn;
    //视角
    public Button MoBtn;
    public Text moText;
    public Image mo_RP;
    public Button viewBtn;
    public Text viewBtnText;
    /// <summary>
    /// Selects the branch in UpdateViewNode: 0, 1, 2 or 3; any other value leaves everything
    /// unchanged.
    /// </summary>
    public int viewNum;

    public Toggle lowViewPoint;
    public Text lowViewPointText;
    public Text lowViewPointIsOnText;

    public Toggle centerViewPoint;
    public Text centerViewPointText;
    public Text centerViewPointIsOnText;

    public Toggle hightViewPoint;
    public Text hightViewPointText;
    public Text hightViewPointIsOnText;

    public Toggle enemyViewPoint;
    public Text enemyViewPointText;
    public Text enemyViewPointIsOnText;

    public Transform tanchuang;

    //地图锁等级
    public Text layerLockInfo, layerTip;
    public Text ludashi_Title_Image;
    public Text jinengshudahai_Title_Image;
    public Text BossTime_Title_Image;
    public Text TaoBing_Title_Image;

    public Transform fubrnInfoBG;
    public Button awardTimerAward;
    /// <summary>
    /// Looked up in Start as the child named "Text" under awardTimerAward, so Update can only write
    /// the online-time label after Start has run.
    /// </summary>
    private Text awardStr;

    public Button awardLayerAward;
    public Text awardLayerAwardText;

    public Button awardJJCAward;
    public Text awardJJCAwardText;
    public Button SCJLAward;

    public Button quiteBtn;

    public Transform awardBtnPanel;

    /// <summary>
    /// Counts clicks on GoBoos_Btn_不满足; the listener in Start resets it to 0 on the fifth click.
    /// </summary>
    private int ls_累计无法满足goboss时候连续点击累计 = 0;
    public Transform skillsBtnGroup_;
    public Transform           五个按钮位置;
    /// <summary>
    /// Half-period in seconds of the PingPong colour cycle on GoBoos_Btn; Update replaces 0 with 1
    /// so the division by duration stays valid.
    /// </summary>
    public float duration;
    /// <summary>
    /// Empty until Start fills six localized strings; LayerLock reads indexes 0 to 5, so it must
    /// not run before that assignment.
    /// </summary>
    string[] lockTipInfo=new string[] { };
    /// <summary>
    /// One list per skill slot (four slots, indexes 0 to 3) holding the untiered composite ids,
    /// 20000 and 20020, whose icons have already been created; Update checks it so each slot gets
    /// at most one icon per composite.
    /// </summary>
    public List<int>[] skill_Ids = new List<int>[]
    {
        new List<int>(),
        new List<int>(),
        new List<int>(),
        new List<int>()
    };

    /// <summary>
    /// Set while Takesign awaits the server and cleared in its finally block, so repeated clicks
    /// during a claim are ignored.
    /// </summary>
    bool isGetRewardAsyncProcess = false;
    /// <summary>
    /// Always holds the inverse of the last argument passed to 开关按钮摆动组, so a click on
    /// ButtonGroupBtn opens the group when it is closed and closes it when it is open.
    /// </summary>
    public bool FuBenToggle = true;

    /// <summary>
    /// Sets Button.enabled on the main entry buttons. A disabled Button component stays visible but
    /// ignores clicks. Start passes true, and Update passes false during the Boss states or wave
    /// types 2 and 3.
    /// </summary>
    public void FBBtnGroupTOG(bool tog)
    {
        
        ButtonGroupBtn.enabled = tog;
        FuBenBtn.enabled = tog;
        PVP_Btn.enabled = tog;
        RankPanel_Btn.enabled = tog;
        ShangCheng_Btn.enabled = tog;
        SheZhi_Btn.enabled=tog;
        MarketMail_Btn.enabled = tog;
        Activity_Btn.enabled = tog;
        MoBtn.enabled = tog;
        CjgPanelBtn.enabled = tog;
        saveQuiteBtn.enabled = tog;
        GoBoos_Btn.enabled=tog;
        
    }
        #region 视角
        /// <summary>
        /// Has an empty body; Update calls it every frame, before the throttle check.
        /// </summary>
        public void 滚轮改视角()
    {
    }
    /// <summary>
    /// Switches view by turning one of the four toggles on. Setting isOn only fires onValueChanged
    /// when the value actually changes, so choosing the view that is already on does not rerun the
    /// listeners registered in Start.
    /// </summary>
    public void 滚轮视角(视角 选择)
    {
        switch (选择)
        {
            case 视角.敌人:
                enemyViewPoint.isOn = true;
                break;
            case 视角.高:
                hightViewPoint.isOn = true;
                break;
            case 视角.中:
                centerViewPoint.isOn = true;
                break;
            case 视角.低:
                lowViewPoint.isOn = true;
                break;

            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// Applies a pushed market price. It returns at once when DF.tradingsDic is empty or todayPrice
    /// is -1. For a known item with two valid prices it stores both and removes the item from
    /// DF.BlackIteamList. An invalid price on an item not yet blacklisted shows a HUD notice,
    /// blacklists the item and returns before the people counts are stored. An item that is already
    /// blacklisted skips the notice and still refreshes the market and the counts.
    /// </summary>
    public void OnPrice(int iteamID, int todayPrice, int curPrice, int curPepoleNumber, int totalPeopleNumber)
    {
        if (DF.tradingsDic.Count <= 0)
        {
            return;
        }
        if (todayPrice != -1)
        {
            if (DF.tradingsDic.ContainsKey(iteamID))
            {
                //判断 乱码攻击
                if (ATMTools.CheckIntNum(todayPrice) && ATMTools.CheckIntNum(curPrice))
                {
                    DF.tradingsDic[iteamID].TodayPrice = todayPrice;
                    DF.tradingsDic[iteamID].CurPrice = curPrice;
                    if (DF.BlackIteamList.Contains(iteamID))
                    {
                        DF.BlackIteamList.Remove(iteamID);
                    }
                }
                else if (!DF.BlackIteamList.Contains(iteamID))
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(116)+GameData.GetIteamName(iteamID)+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(286));
                    DF.BlackIteamList.Add(iteamID);
                    return;
                }
                // The market page is refreshed only while its instance exists and the MarketPanel
                // is open, so closed panels are never touched.
                if (MarketPanelPageVersion.Instance != null && UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
                {
                    MarketPanelPageVersion.Instance.UpdateUIElementsState(iteamID);
                }
            }
            // These counts are stored for any todayPrice other than -1, even when iteamID is not
            // in DF.tradingsDic.
            DF.curNP = curPepoleNumber;
            DF.totalNP = totalPeopleNumber;
        }
    }

    /// <summary>
    /// Stores the opponents ordered by RankPoint, highest first. OrderByDescending is a stable
    /// sort, so players with equal points keep the order in which they arrived.
    /// </summary>
    public void OnJJCList(ChatApp.Shared.Player[] enemys)
    {
        if (enemys.Length >= 0)
        {
            DF.JJCEnemyInfo = enemys.OrderByDescending(o => o.RankPoint).ToArray();
        }
    }
    /// <summary>
    /// The reward tables are built here rather than in Start, so they already exist before any
    /// Start or Update reads them.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        CzData();
        JJlData();
    }
    /// <summary>
    /// Rebuilds DF.CZTotal, keyed by threshold value, with display index 1 to 19. Dictionary.Add
    /// throws on a duplicate key, so the Clear first lets this run again safely. CheckLCGift
    /// compares DF.lcData.Total against these keys, for example a Total of 35 reaches thresholds 2,
    /// 5, 8, 12 and 30.
    /// </summary>
    public void CzData()
    {
        DF.CZTotal.Clear();
        DF.CZTotal.Add(2, new tip { index=1, str = "小喇叭*1 " });
        DF.CZTotal.Add(5, new tip { index = 2, str = "普通洗点剂*1 " });
        DF.CZTotal.Add(8, new tip { index = 3, str = "普通吸血*3 普反伤甲*3 普通反击*3" });
        DF.CZTotal.Add(12, new tip { index = 4, str = "变异药水*1"});
        DF.CZTotal.Add(30, new tip { index = 5, str = "高级生命*1 高级血袋*1"});
        DF.CZTotal.Add(90, new tip { index = 6, str = "铁66*7"});
        DF.CZTotal.Add(200, new tip { index = 7, str = "极品散射*1 金丹*3"});
        DF.CZTotal.Add(400, new tip { index = 8, str = "高级吸血*1 高级伤甲*2 高级反击*3 高级散射*4"});
        DF.CZTotal.Add(800, new tip { index = 9, str = "金66*4"});
        DF.CZTotal.Add(1000, new tip { index = 10, str = "变异药水*1 "});
        DF.CZTotal.Add(2000, new tip { index = 11, str = "极品范围*1 极品增幅*1"});
        DF.CZTotal.Add(3000, new tip { index = 12, str = "极品门票*6 极品洗点剂*6"});
        DF.CZTotal.Add(6000, new tip { index = 13, str = "金66*20"});
        DF.CZTotal.Add(12000, new tip { index = 14, str = "随机极品书*7"});
        DF.CZTotal.Add(20000, new tip { index = 15, str = "变异药水*1  (不绑定)随机极品书*7  金66*9" });
        DF.CZTotal.Add(40000, new tip { index = 16, str = "变异药水*1  (不绑定)随机极品书*11  金66*15" });
        DF.CZTotal.Add(60000, new tip { index = 17, str = "随机极品书*15  金66*25"});
        DF.CZTotal.Add(80000, new tip { index = 18, str = "随机极品书*25  金66*55"});
        DF.CZTotal.Add(100000, new tip { index = 19, str = "随机极品书*50  金66*88"});
    }
    /// <summary>
    /// Fills DF.jjlUpData, then derives DF.jjlDownData key by key. Keys 6 and 25 hold a blank up
    /// text and get their own fixed down text. Every other key gets "&lt;非绑定&gt;" followed by the
    /// up text, so key 1 becomes "&lt;非绑定&gt; 高级技能书 X 1", keeping the up text's leading space.
    /// </summary>
    public void JJlData()
    {
        DF.jjlUpData.Clear();
        DF.jjlDownData.Clear();
        AddjjlUpData();
        foreach (KeyValuePair<int, string> item in DF.jjlUpData)
        {
            if (item.Key == 6)
            {
                DF.jjlDownData.Add(item.Key, "<非绑定> 变异药水 X 1");
            }
            else if (item.Key == 25)
            {
                DF.jjlDownData.Add(item.Key, "<非绑定> 极品领悟道具 X 1");
            }
            else
            {
                DF.jjlDownData.Add(item.Key, "<非绑定>"+item.Value);
            }
        }
    }
    /// <summary>
    /// Keys are added out of numeric order. CheckJJLGift tests every key against DataBoNum and
    /// returns on any match, so the order does not change its result. JJlData clears the table
    /// first because a repeated key would make Add throw.
    /// </summary>
    private void AddjjlUpData()
    {
        DF.jjlUpData.Add(1, " 高级技能书 X 1");
        DF.jjlUpData.Add(2, " 资质金丹 X 2");
        DF.jjlUpData.Add(4, " 高级门票 X 1");
        DF.jjlUpData.Add(6, " ");
        DF.jjlUpData.Add(8, " 普通技能书 X 4");
        DF.jjlUpData.Add(10, " 极品道具 X 1");
        DF.jjlUpData.Add(15, " 极品技能书 X 1");
        DF.jjlUpData.Add(25, " ");
        DF.jjlUpData.Add(40, " 普通道具 X 2");
        DF.jjlUpData.Add(70, " 普通道具 X 2");
        DF.jjlUpData.Add(20, " 普通技能书 X 2");
        DF.jjlUpData.Add(50, " 普通技能书 X 2");
        DF.jjlUpData.Add(80, " 普通技能书 X 2");
        DF.jjlUpData.Add(30, " 高级技能书 X 2");
        DF.jjlUpData.Add(60, " 高级技能书 X 2");
        DF.jjlUpData.Add(90, " 高级技能书 X 2");
        DF.jjlUpData.Add(100, " 金66 X 5");
        DF.jjlUpData.Add(110, " 普通道具 X 6");
        DF.jjlUpData.Add(140, " 普通道具 X 6");
        DF.jjlUpData.Add(170, " 普通道具 X 6");
        DF.jjlUpData.Add(120, " 普通技能书 X 6");
        DF.jjlUpData.Add(150, " 普通技能书 X 6");
        DF.jjlUpData.Add(180, " 普通技能书 X 6");
        DF.jjlUpData.Add(130, " 高级技能书 X 6");
        DF.jjlUpData.Add(160, " 高级技能书 X 6");
        DF.jjlUpData.Add(190, " 高级技能书 X 6");
        DF.jjlUpData.Add(200, " 金66 X 15");
        DF.jjlUpData.Add(210, " 普通道具 X 18");
        DF.jjlUpData.Add(240, " 普通道具 X 18");
        DF.jjlUpData.Add(270, " 普通道具 X 18");
        DF.jjlUpData.Add(220, " 普通技能书 X 18");
        DF.jjlUpData.Add(250, " 普通技能书 X 18");
        DF.jjlUpData.Add(280, " 普通技能书 X 18");
        DF.jjlUpData.Add(230, " 高级技能书 X 18");
        DF.jjlUpData.Add(260, " 高级技能书 X 18");
        DF.jjlUpData.Add(290, " 高级技能书 X 18");
        DF.jjlUpData.Add(300, " 金66 X 30");
        DF.jjlUpData.Add(310, " 普通道具 X 54");
        DF.jjlUpData.Add(340, " 普通道具 X 54");
        DF.jjlUpData.Add(370, " 普通道具 X 54");
        DF.jjlUpData.Add(320, " 普通技能书 X 54");
        DF.jjlUpData.Add(350, " 普通技能书 X 54");
        DF.jjlUpData.Add(380, " 普通技能书 X 54");
        DF.jjlUpData.Add(330, " 高级技能书 X 54");
        DF.jjlUpData.Add(360, " 高级技能书 X 54");
        DF.jjlUpData.Add(390, " 高级技能书 X 54");
        DF.jjlUpData.Add(400, " 金66 X 135");
        DF.jjlUpData.Add(410, " 普通道具 X 162");
        DF.jjlUpData.Add(440, " 普通道具 X 162");
        DF.jjlUpData.Add(470, " 普通道具 X 162");
        DF.jjlUpData.Add(420, " 普通技能书 X 162");
        DF.jjlUpData.Add(450, " 普通技能书 X 162");
        DF.jjlUpData.Add(480, " 普通技能书 X 162");
        DF.jjlUpData.Add(430, " 高级技能书 X 162");
        DF.jjlUpData.Add(460, " 高级技能书 X 162");
        DF.jjlUpData.Add(490, " 高级技能书 X 162");
        DF.jjlUpData.Add(500, " 金66 X 405");
    }

    /// <summary>
    /// Static, so all instances of this panel share one timer; SetTimer replaces it and OnDestroy
    /// nulls it.
    /// </summary>
    static System.Timers.Timer _timer;
    /// <summary>
    /// Minimum spacing in milliseconds between two full passes of Update.
    /// </summary>
    private const int timeSpanMs = 500;

    /// <summary>
    /// Starts at the tick count at construction time; Update skips its body until
    /// Environment.TickCount passes this value.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;

    #region 领取部分

    /// <summary>
    /// 领取签到
    /// </summary>
    public async void Takesign()
    {
        // Only one claim may be in flight at a time; a click during a pending request does
        // nothing.
        if (isGetRewardAsyncProcess)
        {
            return;
        }
        isGetRewardAsyncProcess = true;
        try
        {
            var recv = await NetManager.Instance.GameService.GetRewardAsync();
            DF.playerData.DataGold=recv.Gold;
            // DF.totalTime is zeroed between switching TimerTotalManger.toggle off and back on.
            // Update then hides awardTimerAward until the time reaches 600 again.
            TimerTotalManger.Instance.toggle = false;
            DF.totalTime = 0;
            TimerTotalManger.Instance.toggle = true;

            var dicIteams = recv.ItemDic;
            // When the response carries items, they go into the backpack and an award display;
            // with no items, only a message box with the gold gained is shown.
            if (dicIteams != null && dicIteams.Count>0)
            {
                GameManager.Instance.BackPackAddIteamList(dicIteams);

                GameManager.Instance.AwardIteam(5, recv.GetGold,0, dicIteams);
            }
            else
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(5) + recv.GetGold, 35, 1f, "普通弹窗");
            }
            ScrUIRightPanle.Instance.刷新UI金币();
        }
        catch (Exception e)
        {
            // Failures are only logged. The finally block still clears the guard, so the player
            // can try again.
            Debug.LogException(e);
        }
        finally
        {
            isGetRewardAsyncProcess = false;
        }
    }

    /// <summary>
    /// 领取通关礼包
    /// </summary>
    public async void TakeLayerGift()
    {
        // The server reply is read as a pair: status[1] becomes the new diamond total and
        // status[0] selects the message. A null reply marks the gift as taken and shows message
        // 285.
        var status = await NetManager.Instance.GameService.LayerDiamond();
        if (status == null)
        {
            CloseLayerGetBtn();
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(285), 35, 1f, "普通弹窗");
            return;
        }
        CloseLayerGetBtn();

        // The gain is computed before DF.playerData.Diamond is overwritten. For example, with an
        // old total of 100 and a reply of {3, 150}, the first message shows 3 and a gain of 50. A
        // status[0] of -1, or a total that is not higher, uses the second message.
        if (status[0] != -1 &&status[1] > DF.playerData.Diamond)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(302)+ status[0]+Singleton<TextDataManger>.Instance.LocalLanguageDesc(285) + (status[1] - DF.playerData.Diamond)+Singleton<TextDataManger>.Instance.LocalLanguageDesc(21), 35, 1f, "普通弹窗");
        }
        else
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(304) + (status[1] - DF.playerData.Diamond) +Singleton<TextDataManger>.Instance.LocalLanguageDesc(21), 35, 1f, "普通弹窗");
        }
        DF.playerData.Diamond = status[1];
    }
    /// <summary>
    /// 领取竞技场礼包
    /// </summary>
    public async void TakeRankGift()
    {
        // Same flow as TakeLayerGift, but against DF.playerData.DataGold. The gold display is
        // refreshed on both the null path and the success path.
        var status = await NetManager.Instance.GameService.RankGold();
        if (status == null)
        {
            CloseJJCGiftGetBtn();
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(285), 35, 1f, "普通弹窗");
            ScrUIRightPanle.Instance.刷新UI金币();
            return;
        }
        CloseJJCGiftGetBtn();

        if (status[0] != -1 && status[1] > DF.playerData.DataGold)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(303) + status[0]+Singleton<TextDataManger>.Instance.LocalLanguageDesc(360) + (status[1] - DF.playerData.DataGold)+Singleton<TextDataManger>.Instance.LocalLanguageDesc(94), 35, 1f, "普通弹窗");
        }
        else
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(305) + (status[1] - DF.playerData.DataGold) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(94), 35, 1f, "普通弹窗");
        }
        DF.playerData.DataGold = status[1] ;
        ScrUIRightPanle.Instance.刷新UI金币();
    }

    /// <summary>
    /// Setting DF.IsTakeLayerGift keeps the button hidden, because Update reactivates it only while
    /// that flag is false.
    /// </summary>
    private void CloseLayerGetBtn()
    {
        awardLayerAward.gameObject.SetActive(false);
        DF.IsTakeLayerGift = true;
    }

    private void CloseJJCGiftGetBtn()
    {
        awardJJCAward.gameObject.SetActive(false);
        DF.IsTakeJJCGift = true;
    }
    #endregion

    /// <summary>
    /// A null reply keeps the previous DF.productList. 红点检测 iterates that list for the activity red
    /// dot.
    /// </summary>
    public async void GetProductList()
    {
        var productList = await NetManager.Instance.GameService.ProductList();

        if (productList != null)
        {
            DF.productList = productList;
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        // Labels are localized first. Everything that reads lockTipInfo or awardStr comes later in
        // this method.
        ludashi_Title_Image.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(639);
        jinengshudahai_Title_Image.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(640);
        BossTime_Title_Image.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(638);
        TaoBing_Title_Image.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(637);

        射击Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(633);
        lowViewPointText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(153);
        lowViewPointIsOnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(153);

        centerViewPointText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(152);
        centerViewPointIsOnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(152);

        hightViewPointText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(151);
        hightViewPointIsOnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(151);

        enemyViewPointText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(632);
        enemyViewPointIsOnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(632);

        // LateHandle is called by name one second later, so renaming that method breaks the call
        // silently. The midnight timer also starts here.
        Invoke("LateHandle", 1);
        SetTimer();
        GameManager.Instance.InitStarPanel();
        GameManager.Instance.InitJJLData();
        GameManager.Instance.InitLCPanel();
        GameManager.Instance.UpdatekVipLv();
        GameManager.Instance.GetcjgLeftNum();
        // The Boss progress cap is 4 per wave for waves 1 to 3 and 16 otherwise. For example, with
        // DataBoNum 2 and Lever values 3, 2, 1, 1, the text reads "3/8".
        int Maxlv = 16;
        if (DF.playerData.DataBoNum == 1)
        {
            Maxlv = 4;
        }
        else if (DF.playerData.DataBoNum == 2)
        {
            Maxlv = 8;
        }
        else if (DF.playerData.DataBoNum == 3)
        {
            Maxlv = 12;
        }
        GoBoos_Text_不满足.text =(DF.playerData.Lever[0] + DF.playerData.Lever[1] + DF.playerData.Lever[2] + DF.playerData.Lever[3] - 4) + "/" + Maxlv;

        // Consecutive clicks step through the hints: clicks 1 to 3 show growing dot strings, click
        // 4 shows localized text 306 as a HUD, and click 5 shows it in a message box and resets
        // the counter to 0.
        GoBoos_Btn_不满足.onClick.AddListener(() =>
        {
            ls_累计无法满足goboss时候连续点击累计++;
            if (ls_累计无法满足goboss时候连续点击累计 >= 5)
            {
                ls_累计无法满足goboss时候连续点击累计 = 0;
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(306), 40, 1f, "普通弹窗");
            }
            else if (ls_累计无法满足goboss时候连续点击累计 == 1)
            {
                GameManager.Instance.ShowHUD(".....");
            }
            else if (ls_累计无法满足goboss时候连续点击累计 == 2)
            {
                GameManager.Instance.ShowHUD(".......");
            }
            else if (ls_累计无法满足goboss时候连续点击累计 == 3)
            {
                GameManager.Instance.ShowHUD("..........");
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(306));
            }
        });

        if (DF.playerData.DataBoNum <= 4)
        {
            for (int j = 0; j < Tr伤害统计面板.Count; j++)
            {
                Tr伤害统计面板[j].SetActive(false);
            }
        }

        // Writes 2 to DF.屏幕射击旋转值 when the toggle turns on and 1 when it turns off, switching the
        // label between texts 633 and 634.
        射击Toggle.onValueChanged.AddListener((bool value) => {
            if (value)
            {
                DF.屏幕射击旋转值 = 2;
                射击Text.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(633);
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(815), 35, 1f, "普通弹窗");
            }
            else
            {
                DF.屏幕射击旋转值 = 1;
                射击Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(634);
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(816), 35, 1f, "普通弹窗");
            }
        });

        // Starting state is the group closed and the award panel open. The awardStr lookup must
        // come before the first Update writes the online-time label.
        BtnGroup.gameObject.SetActive(false);
        awardBtnPanel.gameObject.SetActive(true);
        BossTime_Title_Image.gameObject.SetActive(false);
        awardStr = awardTimerAward.transform.Find("Text").GetComponent<Text>();


        // Six tips, read by LayerLock by DataBoNum band; LayerLock is called only after this array
        // is filled.
        lockTipInfo = new string[] {
        Singleton<TextDataManger>.Instance.LocalLanguageDesc(209),
        Singleton<TextDataManger>.Instance.LocalLanguageDesc(210),
        Singleton<TextDataManger>.Instance.LocalLanguageDesc(253),
        Singleton<TextDataManger>.Instance.LocalLanguageDesc(211),
        Singleton<TextDataManger>.Instance.LocalLanguageDesc(212),
        Singleton<TextDataManger>.Instance.LocalLanguageDesc(213),
        };

        awardLayerAwardText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(460);
        awardJJCAwardText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(461);
        FBBtnGroupTOG(true);
        LayerLock();
        // Each claim listener fires an async void method without awaiting it, so the click returns
        // immediately and any result arrives later.
        awardTimerAward.onClick.AddListener(() =>
        {
            Takesign();
        });
        awardLayerAward.onClick.AddListener(() =>
        {
            TakeLayerGift();
        });
        awardJJCAward.onClick.AddListener(() =>
        {
            TakeRankGift();
        });
        // Marks the charge award as ChargeOver, which Update uses to keep this button hidden. It
        // then opens the shop and selects the 办卡部 tab through TimerManager 0.5 seconds later.
        SCJLAward.onClick.AddListener(() =>
        {
            Debug.Log($" 1  DF.scAward : { DF.scAward}");
            DF.scAward = ChatApp.Shared.ChargeState.ChargeOver;
            Debug.Log($" 2  DF.scAward : { DF.scAward}");
            SCJLAward.gameObject.SetActive(false);
            UIManager.Instance.OpenUICloseOthers(EnumUIType.ShopPanel);
            TimerManager.Instance.AddTimer("gotoShopBtn", 0.5f, () =>
            {
                NewShopPanel.Instance.CheckTog(ShopType.办卡部);
                NewShopPanel.Instance.CheckPanel(ShopType.办卡部);
            });
        });
        // Closes the button group before the exit call goes to TalletiaSDKManger.
        saveQuiteBtn.onClick.AddListener(() => {
            开关按钮摆动组(false);
            TalletiaSDKManger.instance.ExitGame();
        });

        // Setting 加载场景中阀 makes Update return before RefreshUIVlText while the scene loads. The
        // load callback zeroes all four damage and kill counters, indexes 0 to 3.
        MoBtn.onClick.AddListener(() => {

            GameManager.Instance.加载场景中阀 = true;
            GameManager.Instance.LoadScene("心魔之路", () => {
                Debug.Log("成功切换场景");
                for (int i = 0; i < 4; i++)
                {
                    DF.DataTrAttValue[i] = 0;
                    DF.DataTrDeathEnemy[i] = 0;
                }
                GameManager.Instance.白云开幕式(1f);
            });
        });
        // Each entry click increments its RedPotManger counter. 红点检测 shows most red dots only
        // while the counter equals 1, and the shop and activity dots while it is at most 2.
        FuBenBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.FubenPanel);
            RedPotManger.fubenBtnNum++;
            ChatPanel.Instance.HideAll();
            开关按钮摆动组(false);
        });

        // In the centre view this button does nothing, matching 开关按钮摆动组, which hides it there.
        CloseFuBenPanelBtn.onClick.AddListener(() => {
            if (centerViewPoint.isOn)
            {
                return;
            }
            开关按钮摆动组(false);
        });

        // IntActivityPanel runs 0.3 seconds later by name through Invoke, and only acts if the
        // ActivityPanel instance exists and is open.
        Activity_Btn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.ActivityPanel);
            开关按钮摆动组(false);
            Invoke("IntActivityPanel", 0.3f);
        });
        ActivityRedPotType = new List<ActivityRedPot>();
        // Clicks are ignored while DF.GoBoos时期_准备阀 is set; otherwise the group toggles through
        // FuBenToggle.
        ButtonGroupBtn.onClick.AddListener(() =>
        {
            if (!DF.GoBoos时期_准备阀)
            {
                开关按钮摆动组(FuBenToggle);
            }
        });
        PVP_Btn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.JJCPanel);
            RedPotManger.pvpBtnNum++;
            开关按钮摆动组(false);
        });
        // Unlike the other entries this uses OpenUI, which leaves other panels open, and it also
        // requests the rank list.
        RankPanel_Btn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUI(EnumUIType.RankingPanel);
            RedPotManger.rankBtnNum++;
            开关按钮摆动组(false);
            GameManager.Instance.SendRankListMessage();
        });
        ShangCheng_Btn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.ShopPanel);
            ChatPanel.Instance.HideAll();
            开关按钮摆动组(false);
        });
        shopRedPotType = new List<ShopRedPot>();
        SheZhi_Btn.onClick.AddListener(() =>{
            UIManager.Instance.OpenUICloseOthers(EnumUIType.SetPanel);
            开关按钮摆动组(false);
        });
        MarketMail_Btn.onClick.AddListener(() =>{
            UIManager.Instance.OpenUICloseOthers(EnumUIType.MarketPanel);
            RedPotManger.marketBtnNum++;
            ChatPanel.Instance.HideAll();
            开关按钮摆动组(false);
        });
        CjgPanelBtn.onClick.AddListener(() => {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.CJGPanel);
            RedPotManger.cjgBtnNum++;
            开关按钮摆动组(false);
        });
        CjgMiniBtn.onClick.AddListener(() => {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.CJGPanel);
            RedPotManger.cjgBtnNum++;
            开关按钮摆动组(false);
        });
        // The view toggles react only when switched on. The low, high and enemy views pass 1, 3
        // and 0 to 关闭UI动画_流程 and close the group. The centre view reopens the UI, recomputes the
        // layout and opens the group.
        lowViewPoint.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                UIManageCC.Instance.关闭UI动画_流程(1);
                开关按钮摆动组(false);
            }
        });
        centerViewPoint.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                UIManageCC.Instance.打开UI动画_流程();
                CheckTransform();
                开关按钮摆动组(true);
            }
        });
        hightViewPoint.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                UIManageCC.Instance.关闭UI动画_流程(3);
                开关按钮摆动组(false);
            }
        });
        enemyViewPoint.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                UIManageCC.Instance.关闭UI动画_流程(0);
                开关按钮摆动组(false);
            }
        });
        //锁定
        GoBoos_Btn.onClick.AddListener(() =>
        {

            // Acts only when neither Boss flag is set. It preloads a reward ad, hides the award
            // panel, closes the group and starts the coroutine that opens the GoBossPanel.
            if (!DF.GoBoos时期阀 && !DF.GoBoos时期_准备阀)
            {
                AdsManager.Instance.LoadRewardAd();
                awardBtnPanel.gameObject.SetActive(false);
                开关按钮摆动组(false);
                StartCoroutine(打开YesNo());
            }
        });
        quiteBtn.onClick.AddListener(() => {
            GameManager.Instance.BackGameScence(false);
        });
        quiteBtn.gameObject.SetActive(false);
        // Shows the wave number padded to two digits by GetDataStringBo数, for example 【07】.
        Text_层Cur.text =Singleton<TextDataManger>.Instance.LocalLanguageDesc(154)+"【"+ GetDataStringBo数() + "】";
        刷新剩余敌人数量();
        Check按钮位置();
        开关按钮摆动组(true);

        // When DF.GoBosskTog is already set at start, the entry buttons are disabled and the Boss
        // flow resumes at once.
        if (DF.GoBosskTog)
        {
            FBBtnGroupTOG(false);
            TaoBing_Title_Image.gameObject.SetActive(true);
            GoBoss流程();
        }
    }
    /// <summary>
    /// Realigns this panel and then the chat, right and button-group controllers.
    /// </summary>
    void CheckTransform()
    {
        Check按钮位置();
        ChatPanel.Instance.CheckTransform();
        RightController.instance.CheckTransform();
        BtnGroupTransformContoller.instance.CheckTransform();
    }
    public void Check按钮位置()
    {
        // Shifts the panel right by a quarter of the width beyond a 1.8 aspect ratio. For example,
        // at 2400x1080 the ratio is about 2.22, so the offset is (2400 − 1944) / 4 = 114. The
        // shift applies only when DF.刘海偏移开关 is set; otherwise the position resets to zero.
        var 偏移量 =(UnityEngine.Screen.width - (UnityEngine.Screen.height * 1.8f)) / 4;
        if ((float)UnityEngine.Screen.width / UnityEngine.Screen.height > 1.8 && DF.刘海偏移开关)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(偏移量, 0f);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }

    //定时刷新数据
    void SetTimer()
    {
        // Fires every 1000 ms. System.Timers.Timer raises Elapsed on a thread-pool thread, not on
        // Unity's main thread.
        _timer = new System.Timers.Timer(1000);
        _timer.Elapsed += OnTimedEvent;
        _timer.Enabled = true;
        _timer.AutoReset = true;
    }

    /// <summary>
    /// Unsubscribes and stops the shared static timer, so a destroyed panel no longer receives
    /// ticks.
    /// </summary>
    void OnDestroy()
    {
        _timer.Elapsed -= OnTimedEvent;
        _timer.Enabled = false;
        _timer.AutoReset = false;
        _timer = null;
    }
    /// <summary>
    /// With one tick per second, GameManager.UpdateGameData runs when the local signal time is
    /// 00:00:07 or 00:00:12, so normally twice just after midnight.
    /// </summary>
    void OnTimedEvent(System.Object source, ElapsedEventArgs e)
    {
        if (e.SignalTime.Hour == 0)
        {
            if (e.SignalTime.Minute == 0)
            {
                if (e.SignalTime.Second == 7|| e.SignalTime.Second == 12)
                {
                    GameManager.Instance.UpdateGameData();
                }
            }
        }
    }
    /// <summary>
    /// Called by name through Invoke from Start, one second after start-up. It fires the deferred
    /// server requests, including GetProductList.
    /// </summary>
    private void LateHandle()
    {
         GameManager.Instance.AdsStart();
        GameManager.Instance.GetNetGifts();
        GameManager.Instance.InitMonthlyCardPanel();
        GameManager.Instance.SendGetDayStageGift();
        GameManager.Instance.GetHasBuyACItemList();
        GameManager.Instance.XHQWatchAdsCount();
        GetProductList();

    }
    #region 视图
    /// <summary>
    /// Maps viewNum 0 to 3 onto the enemy, low, centre and high views and sets the one-character
    /// label. Every case closes the button group.
    /// </summary>
    public void UpdateViewNode()
    {
        switch (viewNum)
        {
            case 0:
                UIManageCC.Instance.关闭UI动画_流程(0);
                开关按钮摆动组(false);
                viewBtnText.text = "敌";
                break;
            case 1:
                UIManageCC.Instance.关闭UI动画_流程(1);
                开关按钮摆动组(false);
                viewBtnText.text = "低";
                break;
            case 2:
                UIManageCC.Instance.打开UI动画_流程();
                开关按钮摆动组(false);
                viewBtnText.text = "中";
                break;
            case 3:
                UIManageCC.Instance.关闭UI动画_流程(3);
                开关按钮摆动组(false);
                viewBtnText.text = "高";
                break;
            default:
                break;
        }
    }
    #endregion
    #region GoBoss
    /// <summary>
    /// Turning hightViewPoint on fires its listener (high view, group closed) only if it was not
    /// already on. The Boss title is then shown and UIManageCC starts the Boss sequence.
    /// </summary>
    public void GoBoss流程()
    {
        hightViewPoint.isOn = true;
        BossTime_Title_Image.gameObject.SetActive(true);
        UIManageCC.Instance.GoBoss执行();
    }

    public async void SendGoBossReq(int isUseFHB)
    {
        // A reply of 0 removes item 500031 from DF.bpItemDataDic, and any other value not handled
        // above becomes that item's count. Both of these paths start the Boss flow.
        // ATMTools.DisposeBackPackInfo runs after every reply.
        int time = await NetManager.Instance.GameService.BossStart( isUseFHB);
        //-1 时间内已经开启过 - 2金币不足
        switch (time)
        {
            case -1:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                break;
            case -2:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(427));
                break;
            case 0:
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic.Remove(500031);
                }
                GoBoss流程();

                break;
            default:
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic[500031].count=time;
                }
                else
                {
                    DF.bpItemDataDic.Add(500031, new Iteam { iteamID = 500031, count = time });
                }
                GoBoss流程();

                break;
        }
       
        ATMTools.DisposeBackPackInfo();

    }
    #endregion

    public void IntMarketPanel()
    {
        if (MarketPanelPageVersion.Instance != null && UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
        {
            MarketPanelPageVersion.Instance.IntMarketPanel();
        }
    }
    public void IntActivityPanel()
    {
        if (ActivityPanel.Instance != null && UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
        {
            ActivityPanel.Instance.IntActivityPanel();
        }
    }
    /// <summary>
    /// Fixed timeline of about 5.6 seconds: wait 1 s, play the audio, wait 2.1 s, remove every
    /// enemy on the field, wait 2.5 s, then refresh the remaining-enemy text.
    /// </summary>
    IEnumerator Go副本()
    {
        yield return new WaitForSeconds(1);
        AudioManager.Instance.PlayAudioEffect("出兵", 1.5f);
        yield return new WaitForSeconds(2.1f);
        ScrEnemyManageCC.Instance.使场上所有敌人自杀();
        yield return new WaitForSeconds(2.5f);
        刷新剩余敌人数量();
    }
    /// <summary>
    /// Has an empty body.
    /// </summary>
    public void FubenState()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // This call runs every frame. Everything after the tick check runs at most once per
        // timeSpanMs, about 500 ms.
        滚轮改视角();

        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }

        // Cycles the Boss button between white and green. With duration 1, t rises from 0 to 1 and
        // back over 2 seconds, but because of the throttle the colour is only sampled about every
        // 0.5 s.
        if ((DF.playerData.Lever[0]) >= 10 && DF.playerData.DataBoNum == 1)
        {
            if(duration== 0)
            {
                duration = 1;
            }
            // PingPong在0和duration之间往返
            float t = Mathf.PingPong(Time.time, duration) / duration;

            // Lerp在White和Green之间根据t值插值
            GoBoos_Btn.image.color = Color.Lerp(Color.white, Color.green, t);
        }
        // DateTime.Parse("20:00") yields today at 20:00, so the mini button shows only between
        // 20:00:00 and 20:10:00 local time, inclusive. It also needs the CJG panel closed and
        // VipLv of at least 3.
        CjgMiniBtn.gameObject.SetActive(System.DateTime.Now.TimeOfDay >= System.DateTime.Parse("20:00").TimeOfDay && System.DateTime.Now.TimeOfDay <= System.DateTime.Parse("20:10").TimeOfDay
            &&!UIManager.Instance.IsOpen(EnumUIType.CJGPanel) && DF.VipLv>=3);
        if (DF.playerData.DataBoNum==2)
        {
            // Flips the active state on each throttled pass, so on wave 2 the image blinks about
            // every 0.5 s.
            射击闪烁图.SetActive(!射击闪烁图.activeSelf);
        }
        红点检测();


        // Handles skill slots 0 to 3, reading DF.pDt.Sklist[i] for each.
        for (int i = 0; i < 4; i++)
        {
            //右键的技能
            var skill_Id = 20000;
            if (!skill_Ids[i].Contains(skill_Id))
            {
                // Composite 20000 needs one skill from each of three families: 16001–16003,
                // 12001–12003 and 10071–10073. The tier is 3 when all three are the …3 variant, 2
                // when every family has a …2 or …3, and 1 otherwise. For example, 16003, 12002 and
                // 10073 give id 20002 at tier 2.
                if ((DF.pDt.Sklist[i].Contains(16001) || DF.pDt.Sklist[i].Contains(16002) || DF.pDt.Sklist[i].Contains(16003)) &&
                    (DF.pDt.Sklist[i].Contains(12001) || DF.pDt.Sklist[i].Contains(12002) || DF.pDt.Sklist[i].Contains(12003)) &&
                    (DF.pDt.Sklist[i].Contains(10071) || DF.pDt.Sklist[i].Contains(10072) || DF.pDt.Sklist[i].Contains(10073)))
                {

                    int skill_Id_base = skill_Id;
                    int skill_阶 = 1;
                    if (DF.pDt.Sklist[i].Contains(16003) &&
                    DF.pDt.Sklist[i].Contains(12003) &&
                    DF.pDt.Sklist[i].Contains(10073))
                    {
                        skill_Id_base = skill_Id_base+ 3;
                        skill_阶 = 3;
                    }
                    else if ((DF.pDt.Sklist[i].Contains(16002) || DF.pDt.Sklist[i].Contains(16003)) &&
                    (DF.pDt.Sklist[i].Contains(12002) || DF.pDt.Sklist[i].Contains(12003)) &&
                    (DF.pDt.Sklist[i].Contains(10072) || DF.pDt.Sklist[i].Contains(10073)))
                    {
                        skill_Id_base = skill_Id_base + 2;
                        skill_阶 = 2;
                    }
                    else
                    {
                        skill_Id_base = skill_Id_base + 1;
                    }

                    // The prefab is loaded from Resources each time. Passing false to SetParent
                    // lets the icon take its layout from skillsBtnGroup_.
                    var skillGo = Instantiate(Resources.Load<GameObject>("Skills/skill"));
                    skillGo.transform.SetParent(skillsBtnGroup_, false);
                    var comp = skillGo.AddComponent<Skills20000>();
                    comp.skillId = skill_Id_base;
                    comp.skill_阶 = skill_阶;
                    // The untiered 20000 is recorded, not the tiered id, so an existing icon keeps
                    // the tier it was created with until it is removed.
                    skill_Ids[i].Add(skill_Id);
                    comp.技能持有者id = i;
                    comp.阳光辐照的次数 = 10;
                    comp.阳光辐照的次数_yg = 1009;


                }

            }
            if (skill_Ids[i].Contains(skill_Id))
            {
                // The icon is removed once any one of the three families is missing. Every
                // Skills20000 child owned by slot i is destroyed, and Unity's Destroy takes effect
                // at the end of the frame, so the index loop stays valid.
                if ((!DF.pDt.Sklist[i].Contains(16001) && !DF.pDt.Sklist[i].Contains(16002) && !DF.pDt.Sklist[i].Contains(16003)) ||
                    (!DF.pDt.Sklist[i].Contains(12001) && !DF.pDt.Sklist[i].Contains(12002) && !DF.pDt.Sklist[i].Contains(12003)) ||
                    (!DF.pDt.Sklist[i].Contains(10071) && !DF.pDt.Sklist[i].Contains(10072) && !DF.pDt.Sklist[i].Contains(10073)))
                {
                    Debug.Log($"开始删除主动技能图标 id = 20001  i={i}");
                    skill_Ids[i].Remove(skill_Id);
                    for (int a = 0; a< skillsBtnGroup_.childCount;a++)
                    {
                        var icon = skillsBtnGroup_.GetChild(a).GetComponent<Skills20000>();
                        if (icon != null && icon.技能持有者id == i) Destroy(icon.gameObject);
                    }
                }
            }

            skill_Id = 20020;
            if (!skill_Ids[i].Contains(skill_Id))
            {
                // Composite 20020 follows the same rule with four families: 11041–11043,
                // 11121–11123, 12021–12023 and 12041–12043. All at …3 gives tier 3, all at …2 or
                // above gives tier 2, and anything else gives tier 1.
                if ((DF.pDt.Sklist[i].Contains(11041) || DF.pDt.Sklist[i].Contains(11042) || DF.pDt.Sklist[i].Contains(11043)) &&
                    (DF.pDt.Sklist[i].Contains(11121) || DF.pDt.Sklist[i].Contains(11122) || DF.pDt.Sklist[i].Contains(11123)) &&
                    (DF.pDt.Sklist[i].Contains(12021) || DF.pDt.Sklist[i].Contains(12022) || DF.pDt.Sklist[i].Contains(12023)) &&
                    (DF.pDt.Sklist[i].Contains(12041) || DF.pDt.Sklist[i].Contains(12042) || DF.pDt.Sklist[i].Contains(12043)))
                {

                    int skill_Id_base = skill_Id;
                    int skill_阶 = 1;
                    if (DF.pDt.Sklist[i].Contains(11043) &&
                    DF.pDt.Sklist[i].Contains(11123) &&
                    DF.pDt.Sklist[i].Contains(12023) &&
                    DF.pDt.Sklist[i].Contains(12043))
                    {
                        skill_Id_base = skill_Id_base + 3;
                        skill_阶 = 3;
                    }
                    else if ((DF.pDt.Sklist[i].Contains(11042) || DF.pDt.Sklist[i].Contains(11043)) &&
                    (DF.pDt.Sklist[i].Contains(11122) || DF.pDt.Sklist[i].Contains(11123)) &&
                    (DF.pDt.Sklist[i].Contains(12022) || DF.pDt.Sklist[i].Contains(12023)) &&
                    (DF.pDt.Sklist[i].Contains(12042) || DF.pDt.Sklist[i].Contains(12043)))
                    {
                        skill_Id_base = skill_Id_base + 2;
                        skill_阶 = 2;
                    }
                    else
                    {
                        skill_Id_base = skill_Id_base + 1;
                    }

                    var skillGo = Instantiate(Resources.Load<GameObject>("Skills/skill"));
                    skillGo.transform.SetParent(skillsBtnGroup_, false);
                    var comp = skillGo.AddComponent<Skills20020>();
                    comp.skillId = skill_Id_base;
                    comp.skill_阶 = skill_阶;
                    skill_Ids[i].Add(skill_Id);
                    comp.技能持有者id = i;

                }

            }
            if (skill_Ids[i].Contains(skill_Id))
            {
                // Removed as soon as any of the four families is missing, destroying only the
                // Skills20020 icons owned by slot i.
                if ((!DF.pDt.Sklist[i].Contains(11041) && !DF.pDt.Sklist[i].Contains(11042) && !DF.pDt.Sklist[i].Contains(11043))
                    || (!DF.pDt.Sklist[i].Contains(11121) && !DF.pDt.Sklist[i].Contains(11122) && !DF.pDt.Sklist[i].Contains(11123))
                    || (!DF.pDt.Sklist[i].Contains(12021) && !DF.pDt.Sklist[i].Contains(12022) && !DF.pDt.Sklist[i].Contains(12023))
                    || (!DF.pDt.Sklist[i].Contains(12041) && !DF.pDt.Sklist[i].Contains(12042) && !DF.pDt.Sklist[i].Contains(12043)))
                {
                    Debug.Log($"开始删除主动技能图标 id = 20001  i={i}");
                    skill_Ids[i].Remove(skill_Id);
                    for (int a = 0; a < skillsBtnGroup_.childCount; a++)
                    {
                        var icon = skillsBtnGroup_.GetChild(a).GetComponent<Skills20020>();
                        if (icon != null && icon.技能持有者id == i) Destroy(icon.gameObject);
                    }
                }
            }
        }

        // The charge award button stays visible until DF.scAward becomes ChargeOver.
        SCJLAward.gameObject.SetActive(!(DF.scAward == ChargeState.ChargeOver));
        if (DF.totalTime >= 600)
        {
            // DF.totalTime is split into hours, minutes and seconds without zero padding: 3725
            // becomes "1 : 2 : 5". The button appears at 600, and beyond DF.SignTimeScale × 60 the
            // label shows Max.
            awardTimerAward.gameObject.SetActive(true);
            if (DF.totalTime > DF.SignTimeScale * 60)
            {
                awardStr.text =Singleton<TextDataManger>.Instance.LocalLanguageDesc(387)+": \n Max";
            }
            else
            {
                awardStr.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(387)+": "+"\n" + (int)(DF.totalTime / 3600) + " : " + (int)(DF.totalTime % 3600) / 60 + " : " + (int)(DF.totalTime % 3600) % 60;
            }
        }
        else
        {
            awardTimerAward.gameObject.SetActive(false);
        }
        //通关礼包
        if (DF.IsTakeLayerGift || DF.playerData.DataBoNum<20)
        {
            // The clear and arena gift buttons appear only from wave 20 and only until their taken
            // flags are set.
            awardLayerAward.gameObject.SetActive(false);
        }
        else
        {
            awardLayerAward.gameObject.SetActive(true);
        }

        if (DF.IsTakeJJCGift || DF.playerData.DataBoNum < 20)
        {
            awardJJCAward.gameObject.SetActive(false);
        }
        else
        {
            awardJJCAward.gameObject.SetActive(true);
        }


        //Boss 时期 关闭副本面板 和开关 入口
        if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀|| ScrEnemyManageCC.Instance.当前刷波类型==2 || ScrEnemyManageCC.Instance.当前刷波类型==3)
        {
            // Only false is passed here; within this class the buttons are enabled again only by
            // the FBBtnGroupTOG(true) call in Start.
            FBBtnGroupTOG(false);
        }

        //LockBtn起效
        if (DF.playerData.DataBoNum == 1 && DF.playerData.Lever[0] >= 5)
        {
            // Unlock rules: wave 1 needs Lever[0] ≥ 5, wave 2 needs Lever[0]+Lever[1] ≥ 10, and
            // wave 3 needs three levers ≥ 15. Any case that fails falls through to the four-lever
            // sum ≥ 20. For example, wave 2 with levers 4, 5, 6, 6 fails the sum of 9 but unlocks
            // through the total of 21.
            GoBoos_Btn.gameObject.SetActive(true);
            GoBoos_Btn_不满足.gameObject.SetActive(false);
        }
        else if (DF.playerData.DataBoNum == 2 && (DF.playerData.Lever[0] + DF.playerData.Lever[1]) >= 10)
        {
            GoBoos_Btn.gameObject.SetActive(true);
            GoBoos_Btn_不满足.gameObject.SetActive(false);
        }
        else if (DF.playerData.DataBoNum == 3 && (DF.playerData.Lever[0] + DF.playerData.Lever[1] + DF.playerData.Lever[2]) >= 15)
        {
            GoBoos_Btn.gameObject.SetActive(true);
            GoBoos_Btn_不满足.gameObject.SetActive(false);
        }
        else if ((DF.playerData.Lever[0] + DF.playerData.Lever[1] + DF.playerData.Lever[2] + DF.playerData.Lever[3]) >= 20)
        {
            GoBoos_Btn.gameObject.SetActive(true);
            GoBoos_Btn_不满足.gameObject.SetActive(false);
        }
        else
        {
            GoBoos_Btn.gameObject.SetActive(false);
            GoBoos_Btn_不满足.gameObject.SetActive(true);
        }



        // Gold is refreshed on every throttled pass, even while a scene is loading.
        ScrUIRightPanle.Instance.刷新UI金币();



        if (GameManager.Instance.加载场景中阀)
        {
            // While loading, this returns before nextSendTickCount is advanced, so the throttled
            // block runs again on the next frame.
            return;
        }

        RefreshUIVlText();

        // Advanced only after a full pass, setting the next pass at least timeSpanMs later.
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }
    public void 刷新剩余敌人数量()
    {
        // Called from Start and at the end of Go副本; the count goes through ZendaNix.Utils.膨胀1_1000
        // before display.
        Text_Enemy剩余数量.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(155) + ":【" + ZendaNix.Utils.膨胀1_1000(ScrEnemyManageCC.Instance.AllEnemys.Count) + "】";
    }

    /// <summary>
    /// 更新玩家攻击力和死亡敌人
    /// </summary>
    private void RefreshUIVlText()
    {
        // Each value is formatted by ZendaNix.Utils.将数字转化kmb进 before display.
        TrSun_AtkVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrAttValue[0]);
        TrMof_AtkVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrAttValue[1]);
        TrArr_AtkVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrAttValue[2]);
        TrPao_AtkVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrAttValue[3]);

        TrSun_DeathVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrDeathEnemy[0]);
        TrMof_DeathVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrDeathEnemy[1]);
        TrArr_DeathVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrDeathEnemy[2]);
        TrPao_DeathVl_Text.text = ZendaNix.Utils.将数字转化kmb进(DF.DataTrDeathEnemy[3]);
    }

    IEnumerator 打开YesNo()
    {
        // The GoBossPanel opens with others closed, and the yes/no panel is activated before its
        // animator is touched.
        UIManager.Instance.OpenUICloseOthers(EnumUIType.GoBossPanel);
        ScrUITanChuangPanle.Instance.YesNoPanle.SetActive(true);
        // The YesNo parameter is set to 0 and then 1 in the same frame, so the animator only sees
        // 1 when it next evaluates. The wait afterwards just ends the coroutine.
        ScrUITanChuangPanle.Instance.YesNoAnaimator.SetInteger("YesNo", 0);
        ScrUITanChuangPanle.Instance.YesNoAnaimator.SetInteger("YesNo", 1);
        yield return new WaitForSeconds(0.01f);
    }

    //右下角按钮组开关
    public void 开关按钮摆动组(bool kaiguan)
    {
        // kaiguan true opens the right-hand group and false closes it. ButtonGroupBtn always shows
        // the opposite state, and CloseFuBenPanelBtn stays hidden in the centre view.
        FuBenToggle = !kaiguan;
        CloseFuBenPanelBtn.gameObject.SetActive(kaiguan);
        if (centerViewPoint.isOn)
        {
            CloseFuBenPanelBtn.gameObject.SetActive(false);
        }
        BtnGroup.gameObject.SetActive(kaiguan);
        ButtonGroupBtn.gameObject.SetActive(!kaiguan);

        SheZhi_Btn.gameObject.SetActive(kaiguan);
        saveQuiteBtn.gameObject.SetActive(kaiguan);
        // These two appear only with VipLv of at least 999.
        CjgPanelBtn.gameObject.SetActive(kaiguan && DF.VipLv >= 999);
        MoBtn.gameObject.SetActive(kaiguan && DF.VipLv >= 999);

        // The instance entry needs either its VIP threshold or its layer threshold, while the
        // buttons below need both.
        FuBenBtn.gameObject.SetActive((kaiguan && DF.VipLv >= DF.fubenLt.vip) || (kaiguan && DF.playerData.DataBoNum >= DF.fubenLt.layer));
        // When a layer or VIP threshold is not met, that button's active state is left as it was,
        // not set to false.
        if (DF.playerData.DataBoNum >= DF.marketLt.layer  && DF.VipLv >= DF.marketLt.vip) {
            MarketMail_Btn.gameObject.SetActive(kaiguan);
        }
        if (DF.playerData.DataBoNum >= DF.shopLt.layer && DF.VipLv >= DF.shopLt.vip)
        {
            ShangCheng_Btn.gameObject.SetActive(kaiguan);
        }
        if (DF.playerData.DataBoNum >= DF.activityLt.layer && DF.VipLv >= DF.activityLt.vip)
        {
            Activity_Btn.gameObject.SetActive(kaiguan);
        }
        if (DF.playerData.DataBoNum >= DF.jjcLt.layer && DF.VipLv >= DF.jjcLt.vip)
        {
            PVP_Btn.gameObject.SetActive(kaiguan);
        }
        if (DF.playerData.DataBoNum >= DF.rankLt.layer && DF.VipLv >= DF.rankLt.vip)
        {
            RankPanel_Btn.gameObject.SetActive(kaiguan);
        }

        // The lock hint shows while the group is closed; layerTip is changed only below wave 20.
        layerLockInfo.gameObject.SetActive(!kaiguan);
        if (DF.playerData.DataBoNum<20)
        {
            layerTip.gameObject.SetActive(!kaiguan);
        }
    }
    /// <summary>
    /// Rank, market, wardrobe and arena dots show only while their RedPotManger counter equals 1
    /// and the wave threshold is met (20, 5, 8 and 20). The instance dot also needs remaining
    /// LuMaster or XHQ attempts, a closed FubenPanel and wave 10 or higher.
    /// </summary>
    public void 红点检测()
    {
        //排行 start
        if (RedPotManger.rankBtnNum == 1 && DF.playerData.DataBoNum >= 20)
        {
            rank_RP.gameObject.SetActive(true);
        }
        else
        {
            rank_RP.gameObject.SetActive(false);
        }
        //排行 end

        //市场 start
        if (RedPotManger.marketBtnNum == 1 && DF.playerData.DataBoNum >= 5)
        {
            market_RP.gameObject.SetActive(true);
        }
        else
        {
            market_RP.gameObject.SetActive(false);
        }
        //市场 end
        //衣橱
        if (RedPotManger.cjgBtnNum == 1 && DF.playerData.DataBoNum >= 8)
        {
            cjg_RP.gameObject.SetActive(true);
        }
        else
        {
            cjg_RP.gameObject.SetActive(false);
        }

        //商城 start
        if (TimerManager.Instance.GetTimerLeft("ADSBtnFA") <= 0 && DF.adsNum > 0&&RedPotManger.shopBtnNum==1 && DF.playerData.DataBoNum >= 8
            &&!shopRedPotType.Contains(ShopRedPot.ads))
        {
            // Reasons are added to shopRedPotType here but never removed in this method. The hide
            // check below therefore also switches the dot off when none of the four sources still
            // applies.
            shopRedPotType.Add(ShopRedPot.ads);
        }
        if (DF.ACGifts.Count > 0 && RedPotManger.shopBtnNum == 1 && DF.playerData.DataBoNum >= 8
            && !shopRedPotType.Contains(ShopRedPot.gift))
        {
            shopRedPotType.Add(ShopRedPot.gift);
        }
        if (CheckCardGift() && RedPotManger.shopBtnNum == 1 && DF.playerData.DataBoNum >= 8
            && !shopRedPotType.Contains(ShopRedPot.card))
        {
            shopRedPotType.Add(ShopRedPot.card);
        }
        if (CheckStarGift() && RedPotManger.shopBtnNum == 1 && DF.playerData.DataBoNum >= 8
            && !shopRedPotType.Contains(ShopRedPot.star))
        {
            Debug.Log($"Add ShopRedPot.star");
            shopRedPotType.Add(ShopRedPot.star);
        }
        if (shopRedPotType.Count > 0 && RedPotManger.shopBtnNum <= 2)
        {
            // The shop dot shows while there is at least one reason and the counter is at most 2.
            shop_RP.gameObject.SetActive(true);
        }
        if (shopRedPotType.Count == 0 || RedPotManger.shopBtnNum > 2 ||(DF.adsNum==0 && DF.ACGifts.Count==0 && !CheckCardGift() && !CheckStarGift()))
        {
            shop_RP.gameObject.SetActive(false);
        }
        //商城 end
        //竞技场 start
        if (DF.jjcNum > 0 && RedPotManger.pvpBtnNum == 1 && DF.playerData.DataBoNum >= 20)
        {
            pvp_RP.gameObject.SetActive(true);
        }
        else
        {
            pvp_RP.gameObject.SetActive(false);
        }
        //竞技场 end
        //副本 start
        if (DF.LuMasterLeftTimes > 0 || DF.XHQLeftTimes > 0)
        {
            if (!UIManager.Instance.IsOpen(EnumUIType.FubenPanel) && RedPotManger.fubenBtnNum == 1 && DF.playerData.DataBoNum >= 10)
            {
                fuben_RP.gameObject.SetActive(true);
            }
            else
            {
                fuben_RP.gameObject.SetActive(false);
            }
        }
        else
        {
            fuben_RP.gameObject.SetActive(false);
        }
        //副本 end

        //活动 start
        foreach (var item in DF.SignDays)
        {
            // One matching sign-in day is enough. The loop stops at the first day reached that has
            // not been claimed, and needs a closed ActivityPanel and wave 8 or higher.
            if (DF.SignData >= item && !DF.SignStage.Contains(item) &&
            RedPotManger.activityBtnNum == 1 && !UIManager.Instance.IsOpen(EnumUIType.ActivityPanel) && DF.playerData.DataBoNum >= 8)
            {
                if (!ActivityRedPotType.Contains(ActivityRedPot.SignDays))
                {
                    ActivityRedPotType.Add(ActivityRedPot.SignDays);
                }
                break;
            }
        }
       
        for (int i=0;i< DF.NewPlayerGift.Count;i++)
        {
            // Gift i is numbered i + 1. For example, with _MoeSinIndex 3 and rewarded {1, 2}, the
            // check at i = 2 matches gift 3 and adds the reason.
            if (DF._MoeSinIndex >=i+1 && !DF._MoeSinRewardedList.Contains(i+1) 
                && RedPotManger.activityBtnNum == 1 && !UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
            {
                if (!ActivityRedPotType.Contains(ActivityRedPot.NewPlayerGift))
                {
                    ActivityRedPotType.Add(ActivityRedPot.NewPlayerGift);
                }
                break;
            }
        }
        foreach (var item in DF.productList)
        {
            // A product counts while LeftNum is above 0 and, keyed by its Amount, it was either
            // never bought or bought fewer than LimitTimes times.
            if ((item!=null && item.LeftNum > 0 && RedPotManger.activityBtnNum == 1 && DF.playerData.hasBuyACIteam.ContainsKey(item.Amount) && DF.playerData.hasBuyACIteam[item.Amount] < item.LimitTimes) ||
                (item!=null && item.LeftNum>0 && RedPotManger.activityBtnNum == 1 && !DF.playerData.hasBuyACIteam.ContainsKey(item.Amount)))
            {
                if (!ActivityRedPotType.Contains(ActivityRedPot.products))
                {
                    ActivityRedPotType.Add(ActivityRedPot.products);
                }
                break;
            }
        }
        if (CheckJJLGift() && RedPotManger.activityBtnNum == 1 && DF.playerData.DataBoNum >= 8 && !UIManager.Instance.IsOpen(EnumUIType.ActivityPanel) )
        {
            if (!ActivityRedPotType.Contains(ActivityRedPot.JJL))
            {
                ActivityRedPotType.Add(ActivityRedPot.JJL);
            }
        }
        if (CheckLCGift() && RedPotManger.activityBtnNum == 1 && DF.playerData.DataBoNum >= 8 && !UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
        {
            if (!ActivityRedPotType.Contains(ActivityRedPot.LC))
            {
                ActivityRedPotType.Add(ActivityRedPot.LC);
            }
        }

        // Unlike the shop, the activity dot turns off only when the counter passes 2 or the reason
        // list is empty.
        if (ActivityRedPotType.Count > 0 && RedPotManger.activityBtnNum <= 2)
        {
            activity_RP.gameObject.SetActive(true);
        }
        if (RedPotManger.activityBtnNum > 2 || ActivityRedPotType.Count == 0)
        {
            activity_RP.gameObject.SetActive(false);
        }
        //活动 end

        if (RedPotManger.rankBtnNum == 1 || RedPotManger.marketBtnNum == 1|| RedPotManger.cjgBtnNum == 1||
            (shopRedPotType.Count > 0 && DF.playerData.DataBoNum>=8) || (ActivityRedPotType.Count > 0 && DF.playerData.DataBoNum >= 8 )
            || pvp_RP.gameObject.activeSelf && DF.playerData.DataBoNum >= 20 || fuben_RP.gameObject.activeSelf)
        {
            // In the condition above, && binds tighter than ||, so the arena term reads as pvp_RP
            // active and wave 20 or higher. The group dot lights when any single source applies.
            ButtonGroup_RP.gameObject.SetActive(true);
        }
        else
        {
            ButtonGroup_RP.gameObject.SetActive(false);
        }
    }

    private bool CheckCardGift()
    {
        // Returns true for a valid, unclaimed month card or for a charge state of ChargeSuccess; a
        // null monthCardData skips only the first test.
        if (DF.monthCardData != null && !DF.monthCardData.IsGetRewards && DF.monthCardData.IsValid)
        {
            return true;
        }
        if (DF.scAward == ChargeState.ChargeSuccess)
        {
            return true;
        }

        return false;
    }
    private bool CheckStarGift()
    {
        // Looks for a Coin bundle with Amount 0 whose Id is not in BundleLimits. It also requires
        // the shop counter to equal 1 and wave 8 or higher.
        if (DF.starData != null && RedPotManger.shopBtnNum == 1 && DF.playerData.DataBoNum >= 8)
        {
            foreach (var item in DF.starData.BundleData)
            {
                if (item.CurrencyType == BundleCurrencyType.Coin)
                {
                    if (item.Amount == 0)
                    {
                        if (!DF.starData.BundleLimits.Contains(item.Id))
                        {
                            return true;
                        }
                    }
                }

            }

        }

        return false;
    }
    /// <summary>
    /// 循环检测奖励
    /// </summary>
    public bool CheckJJLGift()
    {
        // Each reached key is checked twice. A key missing from OffSteps counts whether or not the
        // data IsValid, while OnSteps is checked only when IsValid. A null DF.jjlData returns
        // false.
        foreach (var item in DF.jjlUpData)
        {
            if (DF.jjlData != null && DF.playerData.DataBoNum >= item.Key && DF.playerData.DataBoNum >= item.Key && !DF.jjlData.OffSteps.Contains(item.Key))
            {
                return true;
            }
            if (DF.jjlData != null && DF.jjlData.IsValid && DF.playerData.DataBoNum >= item.Key && !DF.jjlData.OnSteps.Contains(item.Key))
            {
                return true;
            }
        }
        return false;
    }
    public bool CheckLCGift()
    {
        // Returns true at the first threshold that DF.lcData.Total has reached but whose key is
        // not yet in Steps.
        foreach (var item in DF.CZTotal)
        {
            if (DF.lcData != null && DF.lcData.Total >= item.Key && !DF.lcData.Steps.Contains(item.Key))
            {
                return true;
            }
        }
        return false;
    }
    private static string GetDataStringBo数()
    {
        // Pads single digits with a leading zero, for example 7 becomes "07" and 12 stays "12".
        var num = DF.playerData.DataBoNum;
        if (num < 10)
        {
            return "0" + num;
        }
        return "" + num;
    }

    public void LayerLock()
    {
        // Below wave 2 the chat button is scaled to zero rather than deactivated.
        ChatPanel.Instance.chatPanelBtn.transform.localScale = DF.playerData.DataBoNum >= 2 ? Vector3.one : Vector3.zero;
        // Bands are below 2, 2–4, 5–7, 8–9, 10–14 and 15–19, reading lockTipInfo[0] to [5]; from
        // 20 upward the text is empty. Called before Start fills lockTipInfo, the array is empty
        // and indexing it throws.
        if (DF.playerData.DataBoNum < 2 && lockTipInfo[0]!=null)
        {
            layerLockInfo.text = lockTipInfo[0];
        }
        else if (DF.playerData.DataBoNum >= 2 && DF.playerData.DataBoNum < 5 && lockTipInfo[1] != null)
        {
            layerLockInfo.text = lockTipInfo[1];
        }
        else if (DF.playerData.DataBoNum >= 5 && DF.playerData.DataBoNum < 8 && lockTipInfo[2] != null)
        {
            layerLockInfo.text = lockTipInfo[2];
        }
        else if (DF.playerData.DataBoNum >= 8 && DF.playerData.DataBoNum < 10 && lockTipInfo[3] != null)
        {
            layerLockInfo.text = lockTipInfo[3];
        }
        else if (DF.playerData.DataBoNum >= 10 && DF.playerData.DataBoNum < 15 && lockTipInfo[4] != null)
        {
            layerLockInfo.text = lockTipInfo[4];
        }
        else if (DF.playerData.DataBoNum >= 15 && DF.playerData.DataBoNum < 20 && lockTipInfo[5] != null)
        {
            layerLockInfo.text = lockTipInfo[5];
        }
        else
        {
            layerLockInfo.text = "";
        } 
        
        // Tip bands are below 3, 3–9, 10–19 and 20–39, using texts 628 to 631; from 40 upward the
        // tip is empty.
        if (DF.playerData.DataBoNum < 3)
        {
            layerTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(628);
        }
        else if (DF.playerData.DataBoNum >= 3 && DF.playerData.DataBoNum < 10)
        {
            layerTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(629);
        }
        else if (DF.playerData.DataBoNum >= 10 && DF.playerData.DataBoNum < 20)
        {
            layerTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(630);
        }
        else if (DF.playerData.DataBoNum >= 20 && DF.playerData.DataBoNum < 40)
        {
            layerTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(631);
        }
        else
        {
            layerTip.text = "";
        }

    }


    /// <summary>
    /// Has an empty body.
    /// </summary>
    public void SendGoodListMessage()
    {

    }
}
