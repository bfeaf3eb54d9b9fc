/*
 * Runs a tabbed shop window with seven panels, each turned on by a toggle. A toggle's listener
 * recolours its label and calls CheckPanel so that only the matching panel shows; many also clear
 * a red-dot reason or ask GameManager to load that tab's data. Start wires every listener and
 * picks the opening tab, and Update then does a throttled pass about every 200 ms that refreshes
 * red dots, the link button, the refresh countdown and the first-charge button. Server replies
 * come back through UpdateMonthCardData, UpdateStartPanelInfo, UpdatGiftContent and the VIP
 * methods, which rewrite labels and rebuild child rows. Much of the state sits in static members
 * reached through DF, RedPotManger and ScrUILeftPanle.Instance, so other code reads the same
 * values.
 */
using System;
using System.Collections.Generic;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;
using System.Timers;

/// <summary>
/// None of the public fields are assigned in this class, so they must all be wired before Start
/// runs, because Start and Update use them without null checks.
/// </summary>
public class NewShopPanel : MonoBehaviour
{
    public Button quiteBtn; //退出按钮

    //toggle
    public Toggle linkTgl; //势力toggle
    public Image linkTgl_rp;
    public Toggle payTgl; //充值toggle
    public Toggle changeTgl; // 兑换toggle
    public Image changeTgl_rp;
    public int changeTgl_TgNum = 0;
    public Toggle giftTgl; // 礼包toggle
    public Image giftTgl_rp;
    /// <summary>
    /// Start sets giftTgl_TgNum, cardTgl_TgNum and startTgl_TgNum to 1, and each selection of the
    /// matching tab adds 1. CheckRedPot lights a tab's dot only while its counter is still 1, so a
    /// tab opened once after Start never gets its dot lit here again.
    /// </summary>
    public int giftTgl_TgNum = 0;
    public Toggle vipTgl; //vip toggle
    public Toggle cardTgl; //办卡toggle
    public Image cardTgl_rp;
    public int cardTgl_TgNum = 0;
    public Toggle startTgl; //星辰Toggle
    public Image startTgl_rp;
    public int startTgl_TgNum = 0;


    //toggle文本
    public Text linkText;
    public Text payText;
    public Text changeText;
    public Text giftText;
    public Text vipText;
    public Text cardText;
    public Text startText;

    //面板
    public Transform payPanel;
    public Transform changePanel;
    public Transform giftPanel;
    public Transform vipPanel;
    public Transform cardPanel;
    public Transform startPanel;


    //势力板块
    public Toggle BXQT;
    public Toggle WDTF; //王的塔防
    public Toggle HSZ;
    public Toggle ADSCM;
    public Toggle ADSYQ;
    public Toggle ADSJQ;
    public Toggle DHXJ;
    public Toggle XMD;
    public Toggle ZHCQ;


    public Text linkTitle;
    public Text linkInfo;
    public Text linkInfoETC;
    public Image linkBtnIMG;
    public Button linkBtn;
    public Text linBtnText;


    //礼包
    public GameObject dayGift; // 每日礼包
    public GameObject layerGift; // 级数礼包
    public GameObject holidayGift; // 节日限购
    public GameObject suijiGift; // 随机礼包
    public GameObject lockGift; // 离线礼包

    public Transform giftNode;


    //兑换部
    public Text DHQNumText;
    public Text MoshiNumText;

    /// <summary>
    /// This is true only while ADSCM or ADSYQ is the selected entry. While it is true, Update hands
    /// linkBtn to CheckJQBPanelBtn and InitAd; otherwise Update forces linkBtn to full fill and
    /// clickable.
    /// </summary>
    private bool isADSType = false;
    public Button xqBtn;

    //vip
    public Text LvNumText;
    public Text originalLvText;
    public Text nextLvText;
    public Image lvNumFillAmount;
    public Text numRate;
    public Transform node; //预制体节点
    public GameObject infoObj; //预制体
    public Button nextVIP;
    public Button backVIP;

    //vip分页参数
    private int pageNum; //当前显示的vip等级 与玩家拥有的vip等级相差等级

    //玩家VIP等级
    public Text CurLv;

    //商店页面 礼包标题
    public Image shopTitle; //礼包
    public Sprite chineseShop; //中文
    public Sprite englishShop; //英文


    //月卡礼包
    private MonthlyCardResponse monthCardData;

    public Button monthCardBtn; //月卡购买按钮
    public Text cardDateTime;
    public Text monthCardBuyText; //首次购买 续约
    public Button monthCardGetBtn;
    public Text monthCardGetText; //领取奖励文本 已领 领取


    //首充模块
    public Button SCBtn;
    public Text SCInfo; //首充内容
    public GameObject 积分部; //势力奖励界面
    public GameObject 充值部; //充值界面
    public GameObject VIP部; //VIP奖励界面


    public Transform linkPanel;

    public GameObject 碧血情天;
    public GameObject 我的塔防;
    public GameObject 红手指;
    public GameObject 大话西游;
    public GameObject 仙魔道;
    public GameObject 渣辉传奇;

    //开始礼包
    public Button starPanelhelpBtn;
    public Button refuseStartGiftBtn;
    public Text refuseStartGiftBtnText; //刷新按钮

    public Button rmbGift; // 充值礼包

    public Button freeGift; //免费礼包
    public Button goldenGift; // 黄金礼包
    public Button dimondGift; //钻石礼包
    public Button dhqGift; // 兑换券礼包

    public Text SCTip; // 首充礼包提示

    /// <summary>
    /// Set in Awake, so it points at the panel that woke most recently.
    /// </summary>
    public static NewShopPanel Instance; //单列

    /// <summary>
    /// Holds the earliest Environment.TickCount at which Update may do its next pass. It starts at
    /// the tick count when the object is created, so the first pass waits until the counter moves
    /// past that value, and each pass pushes it timeSpanMs further ahead.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;
    /// <summary>
    /// Set while a month-card reward request is awaiting the server, so repeated taps return at
    /// once instead of sending a second request. isPayNewBundleProcess does the same for PayGift.
    /// </summary>
    private bool isGetMonthlyCardRewardProcess;
    private bool isPayNewBundleProcess;

    //广告与势力文本
    public Text commonADSText;
    public Text luckyADSText;
    public Text sexADSText;
    public Text bxqtADSText;
    public Text wdtfADSText;
    public Text hszADSText;
    public Text dhxjADSText;
    public Text xmdADSText;
    public Text zhcqADSText;

    private void Handle()
    {
    }

    private void Awake()
    {
        // Assigning in Awake rather than Start makes Instance usable from other objects' Start
        // methods. Unity calls Awake on a scene's active objects before any of their Start calls.
        Instance = this;
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Resets the counter to 2. CheckRedPot lights tab dots only while the value is exactly 2,
        // so any of the later increments in this class stops further dots from being lit.
        RedPotManger.shopBtnNum = 2; //弹出商店界面
        // Each number is a key looked up in TextDataManger's localized text table.
        commonADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(596);
        luckyADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(597);
        sexADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(598);
        bxqtADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(599);
        wdtfADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(894);
        hszADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(601);
        dhxjADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(600);
        xmdADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(603);
        zhcqADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(604);
        CurLv.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(595);
        linkText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(584);
        payText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(856);
        changeText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(585);
        linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(894);
        linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(895);
        linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(896);

        // Only language 0 gets the chineseShop title sprite; every other value gets englishShop.
        if (DF.language == 0)
        {
            shopTitle.sprite = chineseShop;
        }
        else
        {
            shopTitle.sprite = englishShop;
        }

        // Opening the shop drops the ads red-dot reason. If that leaves no reasons, shopBtnNum
        // moves off 2, and CheckRedPot lights no tab dots from then on.
        if (ScrUILeftPanle.Instance.shopRedPotType.Contains(ShopRedPot.ads))
        {
            ScrUILeftPanle.Instance.shopRedPotType.Remove(ShopRedPot.ads);
        }

        if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
        {
            RedPotManger.shopBtnNum++;
        }

        // Preloads a rewarded ad. AdsStart then fills linkInfoETC through InitAd before any toggle
        // has been touched.
        AdsManager.Instance.LoadRewardAd();
        AdsStart();


        //退出按钮
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });

        //toggle
        linkTgl.onValueChanged.AddListener((value) =>
        {
            // Every tab listener follows the same shape: when selected it turns the label white
            // and calls CheckPanel, and when deselected it turns the label yellow. This one also
            // removes the ads reason, as Start does.
            if (value)
            {
                linkText.color = Color.white;
                CheckPanel(ShopType.积分部);

                if (ScrUILeftPanle.Instance.shopRedPotType.Contains(ShopRedPot.ads))
                {
                    ScrUILeftPanle.Instance.shopRedPotType.Remove(ShopRedPot.ads);
                    giftTgl_rp.gameObject.SetActive(false);
                }

                if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                {
                    RedPotManger.shopBtnNum++;
                }
            }
            else
            {
                linkText.color = Color.yellow;
            }
        });

        payTgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                payText.color = Color.white;
                CheckPanel(ShopType.充值部);
            }
            else
            {
                payText.color = Color.yellow;
            }
        });

        // This tab clears no red-dot reason itself. It only moves shopBtnNum when no reasons
        // remain.
        changeTgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                {
                    RedPotManger.shopBtnNum++;
                }

                changeText.color = Color.white;
                CheckPanel(ShopType.兑换部);
            }
            else
            {
                changeText.color = Color.yellow;
            }
        });

        giftTgl_TgNum = 1;
        giftText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(586);
        giftTgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                // Pushing the counter past 1 stops CheckRedPot from relighting this tab's dot. The
                // gift list is then requested from GameManager, and UpdatGiftContent builds rows
                // from DF.ACGifts.
                giftTgl_TgNum++;

                if (ScrUILeftPanle.Instance.shopRedPotType.Contains(ShopRedPot.gift))
                {
                    ScrUILeftPanle.Instance.shopRedPotType.Remove(ShopRedPot.gift);
                    giftTgl_rp.gameObject.SetActive(false);
                }

                if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                {
                    RedPotManger.shopBtnNum++;
                }

                giftText.color = Color.white;
                CheckPanel(ShopType.礼包部);
                if (DF.ACGifts.Count == 0)
                {
                    DF.ACGifts = new List<BundleResponse>();
                }

                GameManager.Instance.GetNetGifts();
            }
            else
            {
                giftText.color = Color.yellow;
            }
        });

        vipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(587);
        vipTgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                vipText.color = Color.white;
                CheckPanel(ShopType.Vip部);
                // Paging goes back to the player's own level. CheckVipLv then recomputes DF.VipLv
                // and redraws the panel and the page buttons.
                pageNum = 0;
                CheckVipLv();
            }
            else
            {
                vipText.color = Color.yellow;
            }
        });


        cardTgl_TgNum = 1;
        cardTgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                // After the panel switch, fresh month-card data is requested. UpdateMonthCardData
                // is the method that lays such data out.
                cardTgl_TgNum++;
                cardText.color = Color.white;
                CheckPanel(ShopType.办卡部);
                GameManager.Instance.InitMonthlyCardPanel();

                if (ScrUILeftPanle.Instance.shopRedPotType.Contains(ShopRedPot.card))
                {
                    ScrUILeftPanle.Instance.shopRedPotType.Remove(ShopRedPot.card);
                    cardTgl_rp.gameObject.SetActive(false);
                }

                if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                {
                    RedPotManger.shopBtnNum++;
                }
            }
            else
            {
                cardText.color = Color.yellow;
            }
        });

        startTgl_TgNum = 1;
        startTgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                // Unlike the gift and card tabs, this tab never increments shopBtnNum. It only
                // clears the star reason and requests the star panel data.
                startTgl_TgNum++;
                if (ScrUILeftPanle.Instance.shopRedPotType.Contains(ShopRedPot.star))
                {
                    ScrUILeftPanle.Instance.shopRedPotType.Remove(ShopRedPot.star);
                    startTgl_rp.gameObject.SetActive(false);
                }

                startText.color = Color.white;
                CheckPanel(ShopType.星辰礼包);
                GameManager.Instance.InitStarPanel();
            }
            else
            {
                startText.color = Color.yellow;
            }
        });


        //势力
        BXQT.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(256);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(257);
                // RemoveAllListeners before AddListener leaves only the selected entry's click
                // action on linkBtn; without it, one click would run the action of every entry
                // chosen so far. It removes only listeners added from code, not ones set in the
                // inspector.
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("http://games-a.example/download.html");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });

        WDTF.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(894);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(895);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://store.steampowered.com/app/989460/_Massacre__Tower/");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(896);
                linkInfoETC.gameObject.SetActive(false);
            }
        });


        HSZ.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(261);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(262);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://file.gc.com.cn/app/20191226_androidsc/RedFingerClient-hsz-release-v203048_jbtf.apk");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });


        DHXJ.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(259);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(264);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://www.taptap.com/app/67361");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });

        XMD.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(265);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(266);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://downloads-b.example/index.php/index/down/gameid/1719");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });

        ZHCQ.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(267);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(270);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://downloads-b.example/index.php/index/down/gameid/1719");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });


        ADSCM.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                // Setting isADSType makes Update take over linkBtn's fill and interactable state.
                // linkInfoETC is shown and is then kept current by InitAd.
                isADSType = true;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(271);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(272);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                    {
                        RedPotManger.shopBtnNum++;
                    }

                    // DF.AdsType is written just before CheckMovieTicket. The value is 1 here, 2
                    // for ADSYQ, 0 for ADSJQ and 5 for the star refresh button, so the same call
                    // is reached from four buttons with a different value each.
                    DF.AdsType = 1;
                    GameManager.Instance.CheckMovieTicket();
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(276);
                linkInfoETC.gameObject.SetActive(true);
            }
        });

        ADSYQ.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                // This entry moves shopBtnNum when it is selected, while ADSCM does so only when
                // its button is clicked.
                if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                {
                    RedPotManger.shopBtnNum++;
                }

                isADSType = true;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(274);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(272);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    DF.AdsType = 2;
                    GameManager.Instance.CheckMovieTicket();
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(276);
                linkInfoETC.gameObject.SetActive(true);
                // Because isADSType is now true, Update's InitAd pass replaces this text within
                // about 200 ms. Every branch of InitAd writes linkInfoETC.
                linkInfoETC.text = " X " + DF.adsNum;
            }
        });


        ADSJQ.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                if (ScrUILeftPanle.Instance.shopRedPotType.Count == 0)
                {
                    RedPotManger.shopBtnNum++;
                }

                // Unlike the other two ad entries, this one clears isADSType. Update therefore
                // keeps linkBtn clickable and fully filled, and linkInfoETC stays hidden even
                // though its text is set.
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(275);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(776);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    DF.AdsType = 0;
                    GameManager.Instance.CheckMovieTicket();
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(276);
                linkInfoETC.gameObject.SetActive(false);
                linkInfoETC.text = " X " + DF.adsNum;
            }
        });


        // Presets linkBtn, and Start's earlier linkTitle and linkInfo texts, to the WDTF entry
        // before WDTF.isOn is set. The isOn setter fires onValueChanged only when the value
        // changes, so if WDTF already starts on, its listener never runs and this setup is what
        // the player sees.
        linkBtn.onClick.RemoveAllListeners();
        isADSType = false;
        linkBtn.onClick.RemoveAllListeners();
        linkBtn.onClick.AddListener(() =>
        {
            Application.OpenURL("https://store.steampowered.com/app/989460/_Massacre__Tower/");
        });
        linkInfoETC.gameObject.SetActive(false);

        WDTF.isOn = true;
        xqBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(269), 50, 1f, "普通弹窗", null);
        });


        // Fills the diamond and voucher counters once. Later refreshes follow month-card, reward
        // and star-bundle results.
        UpdateMoshiNumText();
        UpdateDHQNum();

        //初始化vip奖励界面
        pageNum = 0;

        nextVIP.onClick.AddListener(() =>
        {
            // pageNum is an offset from DF.VipLv, and the shown entry is DF.vipInfo[DF.VipLv +
            // pageNum]. For example, VipLv 5 after two clicks shows DF.vipInfo[7]. The index stays
            // in range only while CheckVIPPanelPageBtn disables the buttons at the ends.
            pageNum++;
            UpdatePanelInfo(DF.vipInfo[DF.VipLv + pageNum]);
            CheckVIPPanelPageBtn(DF.vipInfo[DF.VipLv + pageNum]);
        });
        backVIP.onClick.AddListener(() =>
        {
            pageNum--;
            UpdatePanelInfo(DF.vipInfo[DF.VipLv + pageNum]);
            CheckVIPPanelPageBtn(DF.vipInfo[DF.VipLv + pageNum]);
        });


        Handle();


        monthCardBtn.onClick.AddListener(() =>
        {
            Debug.Log("办卡");
            // Buying needs month-card data first. Without it, a HUD message is shown and the data
            // is requested again, so a later tap can succeed once UpdateMonthCardData or
            // GetMonthlyCardReward has stored a response.
            if (monthCardData != null)
            {
                QuestionMonthlyCardPanel();
            }
            else
            {
                GameManager.Instance.ShowHUD("数据异常请稍后再试");
                GameManager.Instance.InitMonthlyCardPanel();
            }
        });

        monthCardGetBtn.onClick.AddListener(() =>
        {
            Debug.Log("领取奖励");
            if (monthCardData != null)
            {
                GetMonthlyCardReward();
            }
            else
            {
                GameManager.Instance.ShowHUD("数据异常请稍后再试");
                GameManager.Instance.InitMonthlyCardPanel();
            }
        });


        SCBtn.onClick.AddListener(() =>
        {
            Debug.Log("领取首充奖励");
            // The click reaches this only while the button is interactable, and Update allows that
            // only while DF.scAward is ChargeSuccess.
            GameManager.Instance.GetLCGift(0);
        });

        //个星辰礼包页面的帮助按钮
        starPanelhelpBtn.onClick.AddListener(() =>
        {
            Debug.Log("点击了帮助按钮");
            GameManager.Instance.OpenMessageBox("这个界面是氪金界面,里面第一个礼包是需要钱购买的,后买的是不错的.大家可以带着领一领,广告刷新呢贼久一次,所以别想着这里可以领取很多哈~", "普通弹窗");
        });
        //刷新按钮
        refuseStartGiftBtn.onClick.AddListener(() =>
        {
            Debug.Log("刷新按钮");
            // The refresh button records 5 in DF.AdsType before CheckMovieTicket.
            DF.AdsType = 5;
            GameManager.Instance.CheckMovieTicket();
        });

        // The refresh button exists only when DF.adsTog is set, which is the same flag that
        // decides below whether 积分部 is shown.
        refuseStartGiftBtn.gameObject.SetActive(DF.adsTog);

        rmbGift.onClick.AddListener(() =>
        {
            // The charged bundle goes through an order, with payID 2 and RequestOrder("LB"),
            // rather than through PayGift. Its id comes from the StarGift component that
            // UpdateStartPanelInfo passes each Charge bundle to.
            DF.STARTsAMPLE = rmbGift.GetComponent<StarGift>().data.Id;
            DF.payID = 2;
            GameManager.Instance.RequestOrder("LB");
        });

        freeGift.onClick.AddListener(() =>
        {
            // Each of the four currency bundles writes DF.STARTsAMPLE and then calls PayGift with
            // the Id stored on its StarGiftSample, which UpdateStartPanelInfo supplied.
            NewBundleData data = freeGift.GetComponent<StarGiftSample>().data;
            DF.STARTsAMPLE = data.Id;
            int id = data.Id;
            PayGift(id);
        });

        goldenGift.onClick.AddListener(() =>
        {
            NewBundleData data = goldenGift.GetComponent<StarGiftSample>().data;
            DF.STARTsAMPLE = data.Id;
            int id = data.Id;
            PayGift(id);
        });

        dimondGift.onClick.AddListener(() =>
        {
            NewBundleData data = dimondGift.GetComponent<StarGiftSample>().data;
            DF.STARTsAMPLE = data.Id;
            int id = data.Id;
            PayGift(id);
        });

        dhqGift.onClick.AddListener(() =>
        {
            NewBundleData data = dhqGift.GetComponent<StarGiftSample>().data;
            DF.STARTsAMPLE = data.Id;
            int id = data.Id;
            PayGift(id);
        });


        //调整势力选择面板显示
        if (DF.adsTog)
        {
            // CheckPanel is called directly as well as through CheckTog because setting isOn fires
            // the listener only on a change; this way the right panel shows even if that toggle
            // already starts on. Without DF.adsTog, 积分部 is hidden and the shop opens on 充值部.
            积分部.SetActive(true);
            CheckTog(ShopType.积分部);
            CheckPanel(ShopType.积分部);
        }
        else
        {
            积分部.SetActive(false);
            CheckTog(ShopType.充值部);
            CheckPanel(ShopType.充值部);
        }
    }

    /// <summary>
    /// 刷新月卡数据
    /// </summary>
    /// <param name="data"></param>
    public void UpdateMonthCardData(MonthlyCardResponse data)
    {
        // Caches the response so the buy and claim buttons can proceed, and copies its ChargeState
        // into DF.scAward, which Update uses for the first-charge tip and button.
        monthCardData = data;
        Debug.Log(" 1 NewShopPanel UpdateMonthCardData  DF.scAward : " + DF.scAward);
        DF.scAward = data.ChargeState;
        Debug.Log(" 2 NewShopPanel UpdateMonthCardData  DF.scAward : " + DF.scAward);
        Debug.Log("result.IsValid : [ " + data.IsValid + " ]  result.Result : [ " + data.Result + " ] ");
        // When IsValid is false, the buy layout is shown and monthCardBtn is re-enabled. When it
        // is true, Result -1 and -2 pick fixed layouts, and any other Result goes to default,
        // where IsGetRewards chooses between a disabled and an enabled claim button.
        if (data.IsValid)
        {
            switch (data.Result)
            {
                case -1: // 未购买月卡
                    cardDateTime.text = "海量奖励,有效期一个月";
                    monthCardBuyText.text = "购买";
                    monthCardGetBtn.gameObject.SetActive(false);
                    break;
                case -2: // 已过期
                    // ToShortDateString uses the current culture, so the date text follows the
                    // device locale.
                    cardDateTime.text = data.EndTime.ToShortDateString() + "到期";
                    monthCardBuyText.text = "续约";
                    monthCardGetBtn.gameObject.SetActive(true);
                    // Setting interactable to false leaves the claim button visible but not
                    // clickable.
                    monthCardGetBtn.interactable = false;
                    monthCardGetText.text = "已领";

                    break;
                default:
                    if (data.IsGetRewards) //已领取月卡
                    {
                        cardDateTime.text = data.EndTime.ToShortDateString() + "到期";
                        monthCardBuyText.text = "续约";
                        monthCardGetBtn.gameObject.SetActive(true);
                        monthCardGetBtn.interactable = false;
                        monthCardGetText.text = "已领";
                    }
                    else if (data.IsValid) // 未领取月卡
                    {
                        cardDateTime.text = data.EndTime.ToShortDateString() + "到期";
                        monthCardBuyText.text = "续约";
                        monthCardGetBtn.gameObject.SetActive(true);
                        monthCardGetBtn.interactable = true;
                        monthCardGetText.text = "领取";
                    }
                    else
                    {
                        cardDateTime.text = "海量奖励,有效期一个月";
                        monthCardBuyText.text = "购买";
                        monthCardGetBtn.gameObject.SetActive(false);
                    }

                    break;
            }
        }
        else
        {
            cardDateTime.text = "海量奖励,有效期一个月";
            monthCardBuyText.text = "购买";
            monthCardBtn.interactable = true;
            monthCardGetBtn.gameObject.SetActive(false);
        }

        // After every response the currency counters are redrawn and ScrUIRightPanle's 刷新塔的各项属性 is
        // called.
        UpdateMoshiNumText();
        UpdateDHQNum();
        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }

    /// <summary>
    /// // 刷新月卡页面   购买月卡
    /// 发起支付
    /// </summary>
    public void QuestionMonthlyCardPanel()
    {
        // payID 1 is set before RequestOrder("YK"); the charged star bundle uses the same pattern
        // with 2 and "LB".
        DF.payID = 1;
        GameManager.Instance.RequestOrder("YK");
    }

    /// <summary>
    /// 领取月卡每日奖励
    /// </summary>
    public async void GetMonthlyCardReward()
    {
        // Taps made while a request is pending return here. The flag is cleared in finally, so a
        // request that throws does not lock the button, although the exception still leaves the
        // method.
        if (isGetMonthlyCardRewardProcess)
        {
            return;
        }

        isGetMonthlyCardRewardProcess = true;
        MonthlyCardResponse result;
        try
        {
            result = await NetManager.Instance.GameService.GetMonthlyCardReward();
        }
        finally
        {
            isGetMonthlyCardRewardProcess = false;
        }
        // A null result changes nothing on screen. A real result is cached, passed to
        // CheckMonthCardResult and redrawn through UpdateMonthCardData.
        if (result != null)
        {
            monthCardData = result;

            GameManager.Instance.CheckMonthCardResult(result);

            UpdateMonthCardData(result);
            UpdateMoshiNumText();
            UpdateDHQNum();
        }
    }


    /// <summary>
    /// 刷新开始界面
    /// </summary>
    /// <param name="info"></param>
    public void UpdateStartPanelInfo(NewBundleResponse info)
    {
        //刷新首充按钮显示
        DF.scAward = info.ChargeState;
        // RefreshTime is compared in local time. Once now is past it, the button is enabled.
        // Otherwise c is negative, and its absolute value gives both the timer length and the
        // h:m:s text. For example, with a refresh at 15:00 and now 13:30:20, c is -1:29:40, the
        // text is 1:29:40 and the timer runs 5380 seconds.
        if (DateTime.Compare(DateTime.Now, info.RefreshTime.ToLocalTime()) > 0)
        {
            Debug.Log("netTime <= nowTime");
            refuseStartGiftBtn.interactable = true;
            refuseStartGiftBtnText.text = "看广告刷新";
        }
        else
        {
            Debug.Log("netTime > nowTime");
            refuseStartGiftBtn.interactable = false;
            var c = DateTime.Now.Subtract(info.RefreshTime.ToLocalTime());
            // DF.timeNode and DF.refuseStartGiftBtnLeftTime hand the countdown to Update, which
            // redraws it on each pass and re-enables the button once now passes timeNode. The
            // TimerManager timer only clears the flag.
            DF.timeNode = info.RefreshTime.ToLocalTime();

            TimerManager.Instance.AddTimer("refuseStartGiftBtn", (float)Math.Abs(c.TotalSeconds),
                () => { DF.refuseStartGiftBtnLeftTime = false; });

            refuseStartGiftBtnText.text = string.Format("{0}:{1}:{2}", Mathf.Abs(c.Hours), Mathf.Abs(c.Minutes),
                Mathf.Abs(c.Seconds)); //刷新按钮时间倒计时
            DF.refuseStartGiftBtnLeftTime = true;
        }

        // Each bundle fills the slot for its currency: a Coin bundle with Amount 0 goes to
        // freeGift, and any other Coin bundle goes to goldenGift. A slot is clickable only if its
        // Id is not in BundleLimits and, for Coin, Diamond and Voucher with a cost, the player
        // holds at least Amount. For example, 480 diamonds against Amount 500 disables dimondGift.
        // When two bundles map to one slot, the later one in BundleData wins.
        foreach (var data in info.BundleData)
        {
            switch (data.CurrencyType)
            {
                case BundleCurrencyType.Coin:
                    if (data.Amount == 0)
                    {
                        freeGift.GetComponent<StarGiftSample>().UpdateInfo(data);
                        freeGift.interactable = !info.BundleLimits.Contains(data.Id);
                    }
                    else
                    {
                        goldenGift.GetComponent<StarGiftSample>().UpdateInfo(data);
                        goldenGift.interactable = !info.BundleLimits.Contains((data.Id)) && DF.playerData.DataGold >= data.Amount;
                    }

                    break;
                case BundleCurrencyType.Diamond:
                    dimondGift.GetComponent<StarGiftSample>().UpdateInfo(data);
                    dimondGift.interactable = !info.BundleLimits.Contains((data.Id)) && DF.playerData.Diamond >= data.Amount;
                    break;
                case BundleCurrencyType.Voucher:
                    dhqGift.GetComponent<StarGiftSample>().UpdateInfo(data);
                    dhqGift.interactable = !info.BundleLimits.Contains((data.Id)) && DF.dhqNum >= data.Amount;
                    break;
                case BundleCurrencyType.Charge:
                    rmbGift.GetComponent<StarGift>().UpdateInfo(data);
                    rmbGift.interactable = !info.BundleLimits.Contains((data.Id));
                    break;
            }
        }

        UpdateMoshiNumText();
        UpdateDHQNum();
    }

    /// <summary>
    /// 刷新开始界面 刷新按钮  点击
    /// </summary>
    public async void RefuseStarPanel()
    {
        // A null reply leaves the panel as it was; any other reply is drawn by
        // UpdateStartPanelInfo.
        var result = await NetManager.Instance.GameService.RefreshNewBundles();
        if (result != null)
        {
            Debug.Log(result.Result);
            Debug.Log(result.RefreshTime.ToLocalTime());
            UpdateStartPanelInfo(result);
        }
    }

    /// <summary>
    /// 购买开始礼包
    /// </summary>
    public async void PayGift(int bundleIndex)
    {
        // Uses the same single-request guard as GetMonthlyCardReward. Callers pass a bundle's Id
        // read from StarGiftSample, not a list position.
        if (isPayNewBundleProcess)
        {
            return;
        }

        isPayNewBundleProcess = true;
        NewBundleResponse result;
        try
        {
            result = await NetManager.Instance.GameService.PayNewBundle(bundleIndex);
        }
        finally
        {
            isPayNewBundleProcess = false;
        }
        // Unlike the month-card path, a null result here opens a message box.
        if (result != null)
        {
            GameManager.Instance.CheckLBResult(result);

            UpdateStartPanelInfo(result);
        }
        else
        {
            GameManager.Instance.OpenMessageBox("客户端数据异常! 建议重新进入游戏", "普通弹窗");
        }
    }

    /// <summary>
    /// 初始化界面toggle
    /// </summary>
    /// <param name="type"></param>
    public void CheckTog(ShopType type)
    {
        // Only sets the toggle. The panel switch comes from that toggle's listener, which runs
        // only if isOn actually changes.
        switch (type)
        {
            case ShopType.积分部:
                linkTgl.isOn = true;
                break;
            case ShopType.充值部:
                payTgl.isOn = true;
                break;
            case ShopType.兑换部:
                changeTgl.isOn = true;
                break;
            case ShopType.礼包部:
                giftTgl.isOn = true;
                break;
            case ShopType.Vip部:
                vipTgl.isOn = true;
                break;
            case ShopType.办卡部:
                cardTgl.isOn = true;
                break;
            case ShopType.星辰礼包:
                startTgl.isOn = true;
                break;
        }
    }

    public void CheckPanel(ShopType type) //判断显示界面
    {
        // Each panel's active state comes from its own comparison, so only the panel matching type
        // shows, and any value outside these seven hides them all. The toggles are not touched.
        linkPanel.gameObject.SetActive(type == ShopType.积分部);
        payPanel.gameObject.SetActive(type == ShopType.充值部);
        changePanel.gameObject.SetActive(type == ShopType.兑换部);
        giftPanel.gameObject.SetActive(type == ShopType.礼包部);
        vipPanel.gameObject.SetActive(type == ShopType.Vip部);
        cardPanel.gameObject.SetActive(type == ShopType.办卡部);
        startPanel.gameObject.SetActive(type == ShopType.星辰礼包);
    }


    private void CheckRedPot() //显示红点
    {
        // Dots are lit only while reasons remain in shopRedPotType and shopBtnNum is still 2. Each
        // dot also needs its tab counter to be 1, meaning the tab has not been opened since Start.
        // This method only turns dots on; the tab listeners hide them.
        if (ScrUILeftPanle.Instance.shopRedPotType.Count > 0)
        {
            if (RedPotManger.shopBtnNum == 2)
            {
                foreach (var shopRedPot in ScrUILeftPanle.Instance.shopRedPotType)
                {
                    if (shopRedPot == ShopRedPot.gift && giftTgl_TgNum == 1)
                    {
                        giftTgl_rp.gameObject.SetActive(true);
                    }
                    else if (shopRedPot == ShopRedPot.card && cardTgl_TgNum == 1)
                    {
                        cardTgl_rp.gameObject.SetActive(true);
                    }
                    else if (shopRedPot == ShopRedPot.star && startTgl_TgNum == 1)
                    {
                        startTgl_rp.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    // 每帧判定
    private void TodoTimer()
    {
        // Calls AdsStart when the clock reads an even hour with minute 0 and second 0, such as
        // 14:00:00. The check happens only on Update's throttled passes.
        if (DateTime.Now.Hour % 2 == 0)
        {
            if (DateTime.Now.Second == 0)
            {
                if (DateTime.Now.Minute == 0)
                {
                    AdsStart();
                }
            }
        }
    }

    private void AdsStart() //广告开始
    {
        // GameManager.AdsStart runs first, so InitAd reads DF.adsNum after that call.
        GameManager.Instance.AdsStart();
        InitAd();
    }

    /// <summary>
    /// Scratch hour shared by InitAd and UpdateTimeText. InitAd stores the current hour, and
    /// UpdateTimeText overwrites it with the target hour.
    /// </summary>
    private int totalHour;
    /// <summary>
    /// Minimum gap between Update passes, in milliseconds.
    /// </summary>
    private const int timeSpanMs = 200;

    public void InitAd()
    {
        totalHour = DateTime.Now.Hour;


        // With ads left, the count is shown. With none, 20:00 onwards and times before 06:00 each
        // get a fixed text, and only hours 6 to 19 reach the countdown. That range keeps
        // UpdateTimeText's target hour at 20 or less, within the same day.
        if (DF.adsNum > 0)
        {
            UpdateLeftADSNum();
        }
        else
        {
            if (totalHour >= 20 && DF.adsNum <= 0)
            {
                linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(817);
            }
            else if (totalHour < 6 && DF.adsNum <= 0)
            {
                linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(818);
            }
            else if (DF.adsNum <= 0)
            {
                UpdateTimeText();
            }
        }
    }

    /// <summary>
    /// 刷新钻石数
    /// </summary>
    public void UpdateMoshiNumText()
    {
        // The diamond count is formatted by ZendaNix.Utils.将数字转化kmb进 before display.
        MoshiNumText.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);
    }

    /// <summary>
    /// 刷新广告剩余时间
    /// </summary>
    public void UpdateLeftADSNum()
    {
        // Writes text 819, then " X" and the count with no space between them. UpdateADSNum builds
        // the same text with a space after X.
        linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(819) + " X" + DF.adsNum;
    }

    /// <summary>
    /// 刷新广告剩余时间
    /// </summary>
    private void UpdateTimeText()
    {
        // The target is the next even hour: an odd hour adds its remainder of 1, and an even hour
        // adds 2. For example, 13:22:10 targets 14:00 and shows 0:37:50, and 14:22:10 targets
        // 16:00 and shows 1:37:50.
        if (DateTime.Now.Hour % 2 == 1)
        {
            totalHour = DateTime.Now.Hour + DateTime.Now.Hour % 2; //12:07=>14 13:22=>14
        }
        else
        {
            totalHour = DateTime.Now.Hour + 2; //14:22 => 16 
        }

        // The target is built on today's date. Because the caller limits the hour to 6 to 19,
        // totalHour is at most 20, which is a valid hour for the DateTime constructor. c is
        // negative, so each part is shown as its absolute value.
        var c = DateTime.Now.Subtract(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, totalHour, 0, 0));
        linkInfoETC.text = string.Format("{0}:{1}:{2}", Mathf.Abs(c.Hours), Mathf.Abs(c.Minutes), Mathf.Abs(c.Seconds));
    }

    /// <summary>
    /// 刷新广告数量
    /// </summary>
    public void UpdateADSNum()
    {
        linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(819) + " X " + DF.adsNum;
    }


    /// <summary>
    /// 刷新兑换券数量
    /// </summary>
    public void UpdateDHQNum()
    {
        DHQNumText.text = ZendaNix.Utils.将数字转化kmb进(DF.dhqNum);
    }


    private void Update()
    {
        // Returns until Environment.TickCount passes nextSendTickCount, so the body runs about
        // every 200 ms rather than every frame.
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }

        CheckRedPot();
        TodoTimer();

        // The first-charge tip shows only while DF.scAward is NoCharge.
        SCTip.transform.gameObject.SetActive(DF.scAward == ChargeState.NoCharge);

        // While an ad entry is selected, the button state and the count or wait text are
        // recomputed on each pass. Otherwise linkBtn is restored to full and clickable, which
        // undoes any partial fill left from an ad entry.
        if (isADSType)
        {
            CheckJQBPanelBtn();
            InitAd();
        }
        else
        {
            linkBtn.image.fillAmount = 1;
            linkBtn.interactable = true;
        }

        // Continues the countdown started by UpdateStartPanelInfo. When now passes DF.timeNode,
        // the flag is cleared and the refresh button is enabled again.
        if (DF.refuseStartGiftBtnLeftTime)
        {
            if (DateTime.Compare(DateTime.Now, DF.timeNode) > 0)
            {
                Debug.Log("Update : netTime <= nowTime");
                DF.refuseStartGiftBtnLeftTime = false;
                refuseStartGiftBtn.interactable = true;
                refuseStartGiftBtnText.text = "看广告刷新";
            }
            else
            {
                var c = DateTime.Now.Subtract(DF.timeNode);
                refuseStartGiftBtnText.text = string.Format("{0}:{1}:{2}", Mathf.Abs(c.Hours), Mathf.Abs(c.Minutes),
                    Mathf.Abs(c.Seconds));
            }
        }

        // Only ChargeSuccess makes the claim button clickable. SCInfo follows the same state, and
        // an unlisted state uses the NoCharge text.
        SCBtn.interactable = DF.scAward == ChargeState.ChargeSuccess;
        switch (DF.scAward)
        {
            case ChargeState.NoCharge:
                SCInfo.text = "高级技能书*3 金币+99999";
                break;
            case ChargeState.ChargeSuccess:
                SCInfo.text = "请领取";
                break;
            case ChargeState.ChargeOver:
                SCInfo.text = "已领取";
                break;
            default:
                SCInfo.text = "高级技能书*3 金币+99999";
                break;
        }

        // The next pass is scheduled from the end of this one, so time spent in the pass adds to
        // the gap.
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// 刷新礼包内容
    /// </summary>
    public void UpdatGiftContent()
    {
        // Destroy is deferred to the end of the frame, so the old children stay in place while
        // this loop runs and GetChild(i) visits each of them. The new rows are added next to them
        // in the same frame.
        for (int i = 0; i < giftNode.childCount; i++)
        {
            Destroy(giftNode.GetChild(i).gameObject);
        }

        // One prefab is used for each BundleType from 0 to 3, and any other type gets no row. Each
        // row is filled by GiftSample.UpdateDataInfo, and its scale is set to 1 after parenting.
        for (int i = 0; i < DF.ACGifts.Count; i++)
        {
            switch (DF.ACGifts[i].BundleType)
            {
                case 0: // 离线礼包
                    GameObject L = Instantiate(lockGift, giftNode);
                    L.transform.SetParent(giftNode);
                    L.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                    L.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case 1: // 每日礼包
                    GameObject D = Instantiate(dayGift, giftNode);
                    D.transform.SetParent(giftNode);
                    D.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                    D.transform.localScale = new Vector3(1f, 1f, 1f);

                    break;
                case 2: // 级数礼包
                    GameObject F = Instantiate(layerGift, giftNode);
                    F.transform.SetParent(giftNode);
                    F.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                    F.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case 3: // 随机礼包
                    GameObject J = Instantiate(suijiGift, giftNode);
                    J.transform.SetParent(giftNode);
                    J.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                    J.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
            }
        }
    }


    /// <summary>
    /// 判断是否可用座椅礼包获得券
    /// </summary>
    public void CheckJQBPanelBtn()
    {
        // Treats the ADSBtnFA timer as a 30-second cooldown: the fill is (30 - left) / 30, so 12 s
        // left gives 0.6 and 0 s gives 1. A click needs an ad entry selected, ads remaining and
        // the timer at or below 0.
        linkBtn.interactable = isADSType && DF.adsNum > 0 && TimerManager.Instance.GetTimerLeft("ADSBtnFA") <= 0;
        linkBtn.image.fillAmount = (30f - TimerManager.Instance.GetTimerLeft("ADSBtnFA")) / 30f;
    }

    /// <summary>
    /// 初始化VIP等级
    /// </summary>
    public void CheckVipLv()
    {
        // Picks the first entry whose range from DHQCoast (inclusive) to NextCoast (exclusive)
        // contains DF.DHQCoast. For example, a spend of 250 matches an entry with 200 and 300. The
        // match sets DF.VipLv and DF.SignTimeScale and draws that entry; if nothing matches,
        // nothing changes.
        for (int i = 0; i < DF.vipInfo.Length; i++)
        {
            if (DF.vipInfo[i].NextCoast > DF.DHQCoast && DF.vipInfo[i].DHQCoast <= DF.DHQCoast)
            {
                DF.VipLv = DF.vipInfo[i].lv;
                DF.SignTimeScale = DF.vipInfo[i].timeScale;
                LvNumText.text = "VIP" + DF.vipInfo[i].lv;
                UpdatePanelInfo(DF.vipInfo[i]);
                CheckVIPPanelPageBtn(DF.vipInfo[i]);
                break;
            }
            else
            {
                continue;
            }
        }
    }

    /// <summary>
    /// 判断分页按钮
    /// </summary>
    /// <param name="vipSample"></param>
    public void CheckVIPPanelPageBtn(VipSample vipSample)
    {
        // && binds tighter than ||, so each test reads as (A && B) || C. With VipLv 5, entry lv 2
        // (VipLv minus 3) gives next only, and lv 6 or 7 with a following entry gives both. lv 8
        // gives back only, as does lv 17 when no earlier test matches. Levels that no branch
        // matches, such as lv 5 itself, leave both buttons as they were.
        if (DF.VipLv >= vipSample.lv && vipSample.lv == 0 || DF.VipLv - 3 == vipSample.lv)
        {
            nextVIP.interactable = true;
            backVIP.interactable = false;
        }
        else if (DF.VipLv < vipSample.lv && DF.VipLv + 3 > vipSample.lv && DF.vipInfo.Length > (vipSample.lv + 1))
        {
            nextVIP.interactable = true;
            backVIP.interactable = true;
        }
        else if (DF.VipLv < vipSample.lv && DF.VipLv + 3 == vipSample.lv || vipSample.lv == 17)
        {
            nextVIP.interactable = false;
            backVIP.interactable = true;
        }
    }

    /// <summary>
    /// 刷新当前等级福利
    /// </summary>
    /// <param name="vipSample">等级</param>
    public void UpdatePanelInfo(VipSample vipSample)
    {
        originalLvText.text = "VIP" + vipSample.lv + " Details";
        nextLvText.text = "Next VIP" + (vipSample.lv + 1);
        // The bar is DF.DHQCoast divided by this entry's NextCoast, kept between 0 and 1. A spend
        // of 150 against 300 fills 0.5, a spend of 450 fills 1, and zero or negative spend fills
        // 0. A zero NextCoast with positive spend gives float infinity, which the clamp turns into
        // 1.
        if (DF.DHQCoast <= 0)
        {
            lvNumFillAmount.fillAmount = 0;
        }
        else
        {
            if (((float)DF.DHQCoast / (float)vipSample.NextCoast) > 1)
            {
                lvNumFillAmount.fillAmount = 1;
            }
            else
            {
                lvNumFillAmount.fillAmount = (float)DF.DHQCoast / (float)vipSample.NextCoast;
            }
        }

        numRate.text = DF.DHQCoast + "/" + vipSample.NextCoast;

        // The old rows are destroyed, which is deferred to the end of the frame, and then one
        // infoObj is instantiated for each item in vipSample.vipInfo and filled through
        // VipSampleInfo.
        for (int i = 0; i < node.childCount; i++)
        {
            Destroy(node.GetChild(i).gameObject);
        }

        for (int i = 0; i < vipSample.vipInfo.Count; i++)
        {
            GameObject D = Instantiate(infoObj, node);
            D.transform.SetParent(node);
            D.transform.localScale = new Vector3(1f, 1f, 1f);
            D.transform.GetComponent<VipSampleInfo>().UpdateInfo(vipSample.vipInfo[i]);
        }
    }
}
