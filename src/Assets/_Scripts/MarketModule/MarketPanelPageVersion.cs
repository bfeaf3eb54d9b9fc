/*
 * Runs the trading-market screen. It shows a grid of market listings fetched page by page from the
 * game service, a grid of the player's backpack items, and a detail panel where the selected
 * item's quantity, total price and confirmation text are worked out before a buy or sell is
 * requested. Tab toggles, page buttons and keyboard keys change DF.marketPanelIteamPage or the
 * local backpack tab and page, then refetch or redraw, and most of them also leave batch-sale
 * mode. Prices come from DF.tradingsDic; when an entry is missing, RegistAsync fetches it and a
 * five-second fallback check is scheduled. OnTrade applies a server trade result to diamonds,
 * prices and the backpack, while Update sends a batch sale in chunks of at most 100 units, one
 * chunk every 500 ms.
 */
using System;
using System.Collections.Generic;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The static Instance lets other scripts reach the panel, for example to deliver OnTrade results
/// or call UpdateUIElementsState.
/// </summary>
public class MarketPanelPageVersion : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; whichever instance woke last owns it.
    /// </summary>
    public static MarketPanelPageVersion Instance;

    //市场界面
    public Transform markertNode_ShowPanel;

    //背包界面
    public Transform backpackNode_ShowPanel;

    //没有道具时的提示
    public Transform warnText;

    //数量编辑面板
    public Transform NumNode;

    //道具信息
    public Text infoNode_Info;
    public Text infoPanelPriceTitle;

    //道具定价
    public Text price;

    //拥有的代币
    public Text ownCoin;

    //按钮的背景图
    public Sprite yellow;
    public Sprite blue;
    public Sprite greey;

    //买卖按钮
    public Button buyOrSaleBtn;
    public Text btnName;

    //关闭按钮
    public Button quiteBtn;

    //技能书原型
    public GameObject skillBook;

    //道具原型
    public GameObject marketIteam;

    //道具显示面板的标签
    public ToggleGroup marketPanelNode;

    //市场界面翻页按钮
    public Button nextPage_market;
    public Button backPage_market;

    //背包界面翻页按钮
    public Button nextPage_backpack;
    public Button backPage_backpack;

    /// <summary>
    /// Item ids of the visible market slots in child order: entry i belongs to child i of
    /// markertNode_ShowPanel, and UpdateMarketIteamPrice depends on that match.
    /// </summary>
    public List<int> marketPanelShowIteams = new List<int>();
    /// <summary>
    /// Item ids on the current backpack page, rebuilt by UpdateBackPackPageInfo; bound items are
    /// listed even though their slot stays hidden.
    /// </summary>
    public List<int> backPackPanelShowIteams = new List<int>();

    /// <summary>
    /// Batch-sale selection mapping item id to units still to sell; every SaleGroup call clears it
    /// and the timed step in Update drains it.
    /// </summary>
    public Dictionary<int, int> IteamGroupDic = new Dictionary<int, int>();
    /// <summary>
    /// Confirmation text handed to the message box by the buy/sell button; rebuilt whenever the
    /// selected item's count or total price changes.
    /// </summary>
    public string 发送信息;


    //刷新按钮
    public Button updateBtn;

    /// <summary>
    /// 界面信息面板类型
    /// 市场道具---类型1
    /// 背包道具---类型2
    /// </summary>
    public int InfoPanelType;

    /// <summary>
    /// Selected item id; 0 means nothing is selected, which is what IntInfoPanel sets.
    /// </summary>
    public int selectIteamID;
    public int fileID;

    //背包翻页
    int packBackPageNum_Market;
    /// <summary>
    /// Backpack tab index, used as the first index into DF.backPackData and matched against tab
    /// children in UpdateTipSelect.
    /// </summary>
    public int packBackTipSelectNum_Market;

    /// <summary>
    /// Runs before any Start, so other scripts can use Instance from their own Start.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }


    #region 批量售卖

    public Button addCount;
    public Button reduceCount;
    public Text countNum;
    /// <summary>
    /// Quantity shown in the detail panel: 0 after IntInfoPanel, 1 after
    /// UpdateIteamInfoPanelAllInfo, changed by the ±1 and ±10 buttons.
    /// </summary>
    public int iteamCount;


    /// <summary>
    /// Parent of the backpack tab toggles; UpdateTipSelect turns on the child whose index equals
    /// the current tab.
    /// </summary>
    public Transform tipNodes;

    //10的加减按钮
    public Button add10;
    public Button reduce10;

    //市场、背包界面的类型标签

    public Toggle iteam;
    public Toggle common;
    public Toggle advanced;
    public Toggle top;


    //极端数量
    public Transform maxNumPanel;
    public Text maxPanelInfo;

    public Button okBtn_maxNumPanel;
    public Button quiteBtn_maxNumPanel;

    /// <summary>
    /// Shown while a batch sale is being sent and hidden again when it finishes or is cancelled.
    /// </summary>
    public Transform SaleGroupTip;
    public Button SaleGroupBtn;
    public Button BreakSaleGroup;

    /// <summary>
    /// While true, the backpack shows group checkboxes and the buy/sell button builds a batch list
    /// instead of a single trade.
    /// </summary>
    bool isSaleGroup = false;
    /// <summary>
    /// When set, Update sends IteamGroupDic one chunk per tick; this class clears it when the
    /// dictionary empties or the batch is cancelled.
    /// </summary>
    public bool isStartGroupSale = false;

    /// <summary>
    /// 切换批量出售模式，显示或隐藏背包道具的批量选择框。
    /// </summary>
    /// <param name="tog"></param>
    void SaleGroup(bool tog)
    {
        // Entering or leaving batch mode always drops any earlier batch selection, and every
        // backpack slot has both its single and group toggle turned off so no stale selection
        // survives.
        IteamGroupDic.Clear();
        isSaleGroup = tog;
        SaleGroupBtn.gameObject.SetActive(!tog);
        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            SkillbookForMarketBackPack iteam = backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>();
            iteam.groupSelect.gameObject.SetActive(tog);
            iteam.groupSelect.isOn = false;
            iteam.select.isOn = false;
        }

        // Clears the detail panel, then keeps the buy/sell button visible so it can confirm a
        // batch; its label switches between the batch and single-sell texts.
        IntInfoPanel();
        buyOrSaleBtn.gameObject.SetActive(true);
        btnName.text = tog ? Singleton<TextDataManger>.Instance.LocalLanguageDesc(887) : Singleton<TextDataManger>.Instance.LocalLanguageDesc(120);


        // In batch mode quantities come from the group toggles, so the per-item quantity buttons
        // are made non-interactable.
        addCount.interactable = !tog;
        reduceCount.interactable = !tog;
        add10.interactable = !tog;
        reduce10.interactable = !tog;
    }

    /// <summary>
    /// 更新加减10个的按钮状态
    /// </summary>
    void Check10Btn()
    {
        // +10 is shown only while ten more units stay under the per-item cap of 10000 / 10^rarity.
        // Buying also needs diamonds above the cost of count+10 units. Example: rarity 2 gives a
        // cap of 100, so +10 shows while iteamCount < 90 and BuyAdd10IteamPrice() is below the
        // diamond balance.
        if (InfoPanelType == 1)
        {
            if (DF.playerData.Diamond > BuyAdd10IteamPrice()
                && iteamCount < 10000f / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)) - 10)
            {
                add10.gameObject.SetActive(true);
            }
            else
            {
                add10.gameObject.SetActive(false);
            }
        }
        else
        {
            // Selling needs more than count+10 units owned; this cap test uses <=, so with cap 100
            // the button is still shown at count 90.
            if (DF.bpItemDataDic[selectIteamID].count > iteamCount + 10
                && iteamCount <= 10000f / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)) - 10)
            {
                add10.gameObject.SetActive(true);
            }
            else
            {
                add10.gameObject.SetActive(false);
            }
        }

        // −10 is offered only above 10, the same guard reduce10 uses, so the count cannot reach
        // zero or below this way.
        if (iteamCount > 10)
        {
            reduce10.gameObject.SetActive(true);
        }
        else
        {
            reduce10.gameObject.SetActive(false);
        }
    }

    #endregion


    public Image marketPanelTitle;
    public Sprite marketPanelTitle_english;
    public Sprite marketPanelTitle_chinese;

    private void Start()
    {
        // Picks the title sprite from DF.language, then SetNativeSize resizes the image to match
        // that sprite.
        if (DF.language == 1)
        {
            marketPanelTitle.sprite = marketPanelTitle_english;
        }
        else
        {
            marketPanelTitle.sprite = marketPanelTitle_chinese;
        }

        marketPanelTitle.SetNativeSize();

        MRiteam.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(160);
        MRcommon.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(161);
        MRsenior.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(162);
        MRtop.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(163);
        MRwarn.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(164);


        iteamName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(166);
        iteamPrice.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(167);
        iteamChange.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(168);
        introduce.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(169);
        currentPrice.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(119);
        ownText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(170);
        btnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);

        // Closing the market closes every UI panel and also hides the chat input panel.
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });
        buyOrSaleBtn.onClick.AddListener(() =>
        {
            // Single trade: needs a quantity, a selection and a panel type, and the item must not
            // be on DF.BlackIteamList. The message box gets the confirmation text plus a
            // MarketSendInfo with id, type (1 market buy, 2 backpack sell) and count; the box's
            // own handler acts on the payload.
            if (!isSaleGroup)
            {
                // 买 or 卖一个
                if (iteamCount != 0 && selectIteamID != 0 && InfoPanelType != 0 && !DF.BlackIteamList.Contains(selectIteamID))
                {
                    GameManager.Instance.OpenMessageBox(发送信息, 40, 1f, "交易行", new MarketSendInfo()
                    {
                        iteamID = selectIteamID,
                        type = InfoPanelType,
                        count = iteamCount
                    });
                }
                else if (DF.BlackIteamList.Contains(selectIteamID))
                {
                    // A blacklisted item only gets a notice; no box opens.
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(114));
                }
            }
            else
            {
                // 批量出售
                if (IteamGroupDic.Count > 0)
                {
                    // Batch mode lists one line per selected item with its count. Listing stops at
                    // the first entry with an empty name or a zero count. The box carries no
                    // payload, so the selection is read from IteamGroupDic afterwards.
                    string ss = Singleton<TextDataManger>.Instance.LocalLanguageDesc(852) + " : \n";
                    foreach (var item in IteamGroupDic)
                    {
                        if (GameData.GetIteamName(item.Key) == "")
                        {
                            break;
                        }

                        if (item.Value == 0)
                        {
                            break;
                        }

                        ss += "<< " + GameData.GetIteamName(item.Key) + " >> " + item.Value + " " +
                              Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + " \n";
                    }

                    GameManager.Instance.OpenMessageBox(ss, 40, 1f, "批量出售");
                }
            }
        });

        SaleGroupBtn.onClick.AddListener(() => { SaleGroup(true); });
        // Cancelling a running batch stops the send loop in Update, hides the tip and redraws the
        // backpack.
        BreakSaleGroup.onClick.AddListener(() =>
        {
            isStartGroupSale = false;
            SaleGroupTip.gameObject.SetActive(false);
            ATM.ATMTools.DisposeBackPackInfo();
            UpdateBackPackPageInfo();
        });

        // +1 applies only with a selection; the total is recomputed either way. For a sale, the
        // max-quantity prompt opens whenever the backpack still holds more units than chosen.
        addCount.onClick.AddListener(() =>
        {
            if (InfoPanelType != 0)
            {
                iteamCount += 1;
                countNum.text = iteamCount.ToString();
            }

            UpdateIteamPriceInfo();
            if (InfoPanelType == 2 && DF.bpItemDataDic[selectIteamID].count > iteamCount)
            {
                maxNumPanel.gameObject.SetActive(true);
            }

            Check10Btn();
        });


        // −1 never goes below zero and always closes the max-quantity prompt.
        reduceCount.onClick.AddListener(() =>
        {
            if (InfoPanelType != 0)
            {
                if (iteamCount > 0)
                {
                    iteamCount -= 1;
                    countNum.text = iteamCount.ToString();
                }
            }

            UpdateIteamPriceInfo();
            maxNumPanel.gameObject.SetActive(false);
            Check10Btn();
        });


        quiteBtn_maxNumPanel.onClick.AddListener(() => { maxNumPanel.gameObject.SetActive(false); });
        // Buying adds 10 with no further check, relying on Check10Btn hiding the button when cap
        // or diamonds would be exceeded; selling adds 10 only if more than count+10 units are
        // owned.
        add10.onClick.AddListener(() =>
        {
            if (InfoPanelType == 1)
            {
                iteamCount += 10;
                countNum.text = iteamCount.ToString();
                UpdateIteamPriceInfo();
            }
            else
            {
                if (DF.bpItemDataDic[selectIteamID].count > iteamCount + 10)
                {
                    iteamCount += 10;
                    countNum.text = iteamCount.ToString();
                }

                UpdateIteamPriceInfo();
                if (InfoPanelType == 2 && DF.bpItemDataDic[selectIteamID].count > iteamCount)
                {
                    maxNumPanel.gameObject.SetActive(true);
                }
            }

            Check10Btn();
        });

        // −10 applies only above 10, so 11 becomes 1 but 10 stays 10.
        reduce10.onClick.AddListener(() =>
        {
            if (InfoPanelType != 0)
            {
                if (iteamCount > 10)
                {
                    iteamCount -= 10;
                    countNum.text = iteamCount.ToString();
                }
            }

            UpdateIteamPriceInfo();

            Check10Btn();

            maxNumPanel.gameObject.SetActive(false);
        });
        okBtn_maxNumPanel.onClick.AddListener(() =>
        {
            // Jumps to the largest allowed sale: the owned count, capped at 10000 / 10^rarity
            // using integer division. Example: rarity 1 gives 1000, so owning 1500 picks 1000 and
            // owning 300 picks 300. +10 is then hidden because nothing more can be added.
            if (DF.bpItemDataDic[selectIteamID].count <=
                10000 / (int)Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)))
            {
                iteamCount = DF.bpItemDataDic[selectIteamID].count;
            }
            else
            {
                iteamCount = 10000 / (int)Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID));
            }

            countNum.text = iteamCount.ToString();
            maxNumPanel.gameObject.SetActive(false);
            add10.gameObject.SetActive(false);
            UpdateButtonIsUseful();
            UpdateIteamPriceInfo();

        });

        //市场道具状态面板翻页按钮
        nextPage_market.onClick.AddListener(() =>
        {
            // Each page button is debounced by its own named 0.2 s timer; a click while that timer
            // runs shows a notice and changes nothing.
            if (TimerManager.Instance.GetTimerLeft("nextPage_market") <= 0)
            {
                TimerManager.Instance.AddTimer("nextPage_market", 0.2f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                return;
            }

            // A page change leaves batch mode and clears both grids' selections before requesting
            // the new page; GetNetTradeList raises a page of 0 or less back to 1.
            DF.marketPanelIteamPage++;
            SaleGroup(false);
            PageBtnUpdate();
            GetNetTradeList();
            UpdateButtonIsUseful();
        });

        backPage_market.onClick.AddListener(() =>
        {
            if (TimerManager.Instance.GetTimerLeft("backPage_market") <= 0)
            {
                TimerManager.Instance.AddTimer("backPage_market", 0.2f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                return;
            }

            DF.marketPanelIteamPage--;
            SaleGroup(false);
            PageBtnUpdate();
            GetNetTradeList();
            UpdateButtonIsUseful();
        });

        //背包道具状态面板翻页按钮
        nextPage_backpack.onClick.AddListener(() =>
        {
            // The backpack is paged locally: a next page exists while the index is below the tab's
            // page count minus one.
            if (DF.backPackData[packBackTipSelectNum_Market].Count - 1 > packBackPageNum_Market)
            {
                packBackPageNum_Market++;
                SaleGroup(false);
                PageBtnUpdate();
                UpdateBackPackPageInfo();
            }
        });

        backPage_backpack.onClick.AddListener(() =>
        {
            if (packBackPageNum_Market > 0)
            {
                packBackPageNum_Market--;
                SaleGroup(false);
                PageBtnUpdate();
                UpdateBackPackPageInfo();
            }
        });

        //市场界面的标签切换
        iteam.onValueChanged.AddListener(value =>
        {
            // Only the switch to on reacts. Each tab jumps to its own fixed starting market page
            // (1, 3, 8 or 13) and to the backpack tab with the same position (0 to 3), then leaves
            // batch mode.
            if (value == true)
            {
                DF.marketPanelIteamPage = 1;
                GetNetTradeList();
                BackPackTipUpdate(0);
                SaleGroup(false);
            }
        });
        common.onValueChanged.AddListener(value =>
        {
            if (value == true)
            {
                DF.marketPanelIteamPage = 3;
                GetNetTradeList();
                BackPackTipUpdate(1);
                SaleGroup(false);
            }
        });

        advanced.onValueChanged.AddListener(value =>
        {
            if (value == true)
            {
                DF.marketPanelIteamPage = 8;
                GetNetTradeList();
                BackPackTipUpdate(2);
                SaleGroup(false);
            }
        });

        top.onValueChanged.AddListener(value =>
        {
            if (value == true)
            {
                DF.marketPanelIteamPage = 13;
                GetNetTradeList();
                BackPackTipUpdate(3);
                SaleGroup(false);
            }
        });
        updateBtn.onClick.AddListener(() =>
        {
            // Refresh has a longer 0.5 s debounce, leaves batch mode and refetches the current
            // market page.
            if (TimerManager.Instance.GetTimerLeft("UpdateBtn") <= 0)
            {
                TimerManager.Instance.AddTimer("UpdateBtn", 0.5f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                return;
            }

            SaleGroup(false);
            GetNetTradeList();
        });

        // Initial load runs only after every listener above is attached.
        IntMarketPanel();
    }

    /// <summary>
    /// Environment.TickCount value, in milliseconds, after which the throttled part of Update runs
    /// next; timeSpanMs sets the 500 ms gap.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;
    const int timeSpanMs = 500;

    private void Update()
    {
        #region 键盘上下左右翻页翻页

        // Arrow keys mirror the market page buttons but are gated by DF.isHasBackPage_market and
        // DF.isHasNextPage_market. The return on a debounced press leaves Update, so that frame
        // also skips the number keys, the countdown and the batch step.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && DF.isHasBackPage_market)
        {
            if (TimerManager.Instance.GetTimerLeft("backPage_market") <= 0)
            {
                TimerManager.Instance.AddTimer("backPage_market", 0.2f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                return;
            }


            DF.marketPanelIteamPage--;
            SaleGroup(false);
            PageBtnUpdate();
            GetNetTradeList();
            UpdateButtonIsUseful();
        }

        if (Input.GetKeyDown(KeyCode.RightArrow) && DF.isHasNextPage_market)
        {
            if (TimerManager.Instance.GetTimerLeft("nextPage_market") <= 0)
            {
                TimerManager.Instance.AddTimer("nextPage_market", 0.2f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                return;
            }

            DF.marketPanelIteamPage++;
            SaleGroup(false);
            PageBtnUpdate();
            GetNetTradeList();
            UpdateButtonIsUseful();
        }

        // Keys 1 to 4 select the tabs. Setting isOn fires the toggle's onValueChanged when the
        // value changes, so in that case the same fetch and reset run twice.
        if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
        {
            iteam.isOn = true;
            DF.marketPanelIteamPage = 1;
            GetNetTradeList();
            BackPackTipUpdate(0);
            SaleGroup(false);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
        {
            common.isOn = true;
            DF.marketPanelIteamPage = 3;
            GetNetTradeList();
            BackPackTipUpdate(1);
            SaleGroup(false);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
        {
            advanced.isOn = true;
            DF.marketPanelIteamPage = 8;
            GetNetTradeList();
            BackPackTipUpdate(2);
            SaleGroup(false);
        }

        if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
        {
            top.isOn = true;
            DF.marketPanelIteamPage = 13;
            GetNetTradeList();
            BackPackTipUpdate(3);
            SaleGroup(false);
        }

        #endregion


        #region 交易行每天12点更新

        // Refetches while the local clock reads exactly 12:00:00. It runs on every frame inside
        // that second, and not at all if no frame falls inside it.
        if (DateTime.Now.Hour == 12
            && DateTime.Now.Minute == 0
            && DateTime.Now.Second == 0)
        {
            //更新
            GetNetTradeList();
            Debug.Log("12点更新 ~~~~~~~");
        }

        #endregion

        // Everything in this block runs at most once per 500 ms.
        if (Environment.TickCount > nextSendTickCount)
        {
            // Countdown text: before noon it is the time left to 12:00, afterwards the time left
            // to 23:59, built from absolute component values without zero padding. Example: at
            // 10:30:05 the span is −1:29:55, shown as "1:29:55".
            if (DateTime.Now.TimeOfDay < DateTime.Parse("12:00").TimeOfDay)
            {
                TimeSpan span = DateTime.Now.Subtract(DateTime.Parse("12:00"));
                time.text = $"{Mathf.Abs(span.Hours)}:{Mathf.Abs(span.Minutes)}:{Mathf.Abs(span.Seconds)}";
            }
            else
            {
                TimeSpan span = DateTime.Now.Subtract(DateTime.Parse("23:59"));
                time.text = $"{Mathf.Abs(span.Hours)}:{Mathf.Abs(span.Minutes)}:{Mathf.Abs(span.Seconds)}";
            }


            #region 拆分出售

            // Each tick sends one chunk for the first dictionary entry and then breaks, so the
            // dictionary is never enumerated further after it changes. Example: 250 units go out
            // as 100, 100 and 50 over three ticks, about 1.5 s.
            if (isStartGroupSale)
            {
                if (IteamGroupDic.Count > 0)
                {
                    foreach (var item in IteamGroupDic)
                    {
                        Debug.Log(" ~~~~~~~~~~   [ " + item.Key + "  ]      ~~~");
                        // An entry whose key is 0, or whose name equals the literal checked here,
                        // is dropped without a trade.
                        if (GameData.GetIteamName(item.Key) == "无" || item.Key == 0)
                        {
                            Debug.Log(" item.Key == 0---移掉 " + item.Key);
                            IteamGroupDic.Remove(item.Key);
                            break;
                        }

                        if (item.Value <= 100)
                        {
                            GameManager.Instance.SendTrade(item.Key, 2, item.Value);
                            IteamGroupDic.Remove(item.Key);
                        }
                        else
                        {
                            GameManager.Instance.SendTrade(item.Key, 2, 100);
                            IteamGroupDic[item.Key] -= 100;
                        }

                        Debug.Log(" IteamGroupDic +++ 移掉 " + item.Key);
                        break;
                    }
                }
                else
                {
                    // Once the dictionary is empty, batch mode ends, the tip hides and the
                    // backpack page is rebuilt.
                    Debug.Log("关闭页面");
                    isStartGroupSale = false;
                    SaleGroupTip.gameObject.SetActive(false);
                    ATM.ATMTools.DisposeBackPackInfo();
                    SaleGroup(false);
                    UpdateBackPackPageInfo();
                }
            }

            #endregion

            // The next tick is scheduled from now, not from the previous deadline, so a late frame
            // pushes later ticks back.
            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }


    /// <summary>
    /// Label texts filled from localized strings in Start.
    /// </summary>
    public Text time;
    public Text MRiteam;
    public Text MRcommon;
    public Text MRsenior;
    public Text MRtop;
    public Text MRwarn;
    public Text iteamName;
    public Text iteamPrice;
    public Text iteamChange;
    public Text introduce;
    public Text currentPrice;
    public Text ownText;
    public Text btnText;


    /// <summary>
    /// 翻页按钮状态更新
    /// </summary>
    void PageBtnUpdate()
    {
        // Unselects every market and backpack slot and resets the detail panel, so after a page
        // change no selection points at a slot that now shows another item.
        for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
        {
            var itemNode = markertNode_ShowPanel.GetChild(i).GetComponent<Toggle>();
            itemNode.isOn = false;
        }

        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            var itemNode = backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>();
            itemNode.select.isOn = false;
        }

        IntInfoPanel();
    }

    void BackPackTipUpdate(int code)
    {
        // Switches the backpack tab, returns to its first page and zeroes the quantity before
        // redrawing.
        packBackTipSelectNum_Market = code;
        packBackPageNum_Market = 0;
        iteamCount = 0;
        countNum.text = iteamCount.ToString();
        UpdateBackPackPageInfo();
    }

    /// <summary>
    /// 背包界面的道具显示更新
    /// </summary>
    public void UpdateBackPackPageInfo()
    {
        // Rebuilds the shown-id list from scratch; every slot is first hidden and unselected and
        // the detail panel is reset.
        backPackPanelShowIteams.Clear();
        UpdateButtonIsUseful();
        //显示面板道具节
        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            backpackNode_ShowPanel.GetChild(i).gameObject.SetActive(false);
            var itemNode = backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>();
            itemNode.select.isOn = false;
            IntInfoPanel();
        }

        // DF.backPackData is indexed [tab][page]; an empty page shows warnText. Page 0 is expected
        // to exist for every tab.
        if (DF.backPackData[packBackTipSelectNum_Market][packBackPageNum_Market].iteams.Count == 0)
        {
            warnText.gameObject.SetActive(true);
        }
        else
        {
            warnText.gameObject.SetActive(false);
            // Fills slots in order, so the grid needs at least as many children as a page has
            // items. Bound items (bangd not 0) stay in backPackPanelShowIteams but their slot is
            // left hidden.
            for (int i = 0; i < DF.backPackData[packBackTipSelectNum_Market][packBackPageNum_Market].iteams.Count; i++)
            {
                var itemNode = backpackNode_ShowPanel.GetChild(i);
                var index = DF.backPackData[packBackTipSelectNum_Market][packBackPageNum_Market].iteams[i];
                backPackPanelShowIteams.Add(index.id);
                itemNode.GetComponent<SkillbookForMarketBackPack>().UpdateSkillInfo(index);
                //道具状态为交易状态
                itemNode.gameObject.SetActive(index.bangd == 0);
            }
        }
    }

    /// <summary>
    /// 关闭道具信息面板
    /// </summary>
    public void CloseIteamSelect()
    {
        // Unselects all slots but leaves the detail panel's values as they are.
        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            var itemNode = backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>();
            itemNode.select.isOn = false;
        }

        for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
        {
            var itemNode = markertNode_ShowPanel.GetChild(i).GetComponent<Toggle>();
            itemNode.isOn = false;
        }
    }

    /// <summary>
    /// 更新市场界面标签状态
    /// </summary>
    public void UpdateTipSelect()
    {
        // Turns on only the tab toggle whose child index equals packBackTipSelectNum_Market.
        for (int i = 0; i < tipNodes.childCount; i++)
        {
            var itemNode = tipNodes.GetChild(i).GetComponent<Toggle>();
            itemNode.isOn = packBackTipSelectNum_Market == i ? true : false;
        }
    }

    #region 交易行和背包

    public void IntMarketPanel()
    {
        // Starts on market page 1 and backpack page 0 and picks the first tab whose first page has
        // items; if no tab has any, the earlier tab index stays.
        DF.marketPanelIteamPage = 1;
        packBackPageNum_Market = 0;

        for (int i = 0; i < DF.backPackData.Length; i++)
        {
            if (DF.backPackData[i][0].iteams.Count > 0)
            {
                packBackTipSelectNum_Market = i;
                UpdateTipSelect();
                break;
            }
        }

        IntInfoPanel();
        UpdateBackPackPageInfo();
        GetNetTradeList();
    }
    //检查网络数据
    public void CheckNetData()
    {
        // Closes the waiting panel only when some market page data is cached; otherwise nothing
        // happens.
        if (DF.pageMarketIteamInfo.Count > 0)
        {
            GameManager.Instance.CloseWaitingPanel();
            return;
        }
    }

    public async void GetNetTradeList()
    {
        // Pages below 1 are raised to 1 because the back button and left arrow decrement with no
        // lower bound of their own.
        if (DF.marketPanelIteamPage <= 0)
        {
            DF.marketPanelIteamPage = 1;
        }

        // The panel may have closed by the time the reply arrives, so results are applied only
        // while the MarketPanel UI is open.
        TradeData[] json = await NetManager.Instance.GameService.TradingBank(DF.marketPanelIteamPage);

        if (json != null && json.Length > 0 && UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
        {
            GameManager.Instance.CloseWaitingPanel();


            if (json.Length > 0 && json[0] != null)
            {
                // Stores the listings in the trading dictionary, then draws them. Next stays
                // visible only for a page of 7 or more entries, while DF.isHasNextPage_market is
                // set true regardless.
                ATM.ATMTools.ChangeTradingsDicData(ChangeIntList(json));
                DF.isHasNextPage_market = true;
                backPage_market.gameObject.SetActive(true);
                nextPage_market.gameObject.SetActive(json.Length >= 7);

                UpdateMarketPageInfo(
                    ATM.ATMTools.ChangTradListToIteamMarketInfoList(ChangeIntList(json)));
            }
        }

        else
        {
            // An empty array means the page has no listings: forward paging is disabled and the
            // grid keeps its current content.
            if (json != null && json.Length == 0)
            {
                //返回空数据
                DF.isHasNextPage_market = false;
                nextPage_market.gameObject.SetActive(true);
                backPage_market.gameObject.SetActive(true);
                UpdateButtonIsUseful();
            }
            else
            {
                // A null reply, or a non-empty reply after the panel closed, hides both page
                // buttons and clears the market grid.
                GameManager.Instance.CloseWaitingPanel();
                nextPage_market.gameObject.SetActive(false);
                backPage_market.gameObject.SetActive(false);
                UpdateMarketPageInfo(
                                     ATM.ATMTools.ChangTradListToIteamMarketInfoList(new List<TradeData>()));
            }
        }
    }

    /// <summary>
    /// Copies the array into a new list; GetNetTradeList calls it twice, so each consumer gets its
    /// own list.
    /// </summary>
    public List<ChatApp.Shared.TradeData> ChangeIntList(TradeData[] list)
    {
        List<TradeData> ints = new List<TradeData>();
        foreach (var item in list)
        {
            ints.Add(item);
        }

        return ints;
    }

    public void DealWithLongTimeNoTradeList()
    {
        // Fallback scheduled via Invoke five seconds after a price lookup misses. If
        // DF.isHasTradeListData is still false it shows the reload message box;
        // UpdateIteamInfoPanelAllInfo cancels it once a price arrives.
        if (!DF.isHasTradeListData)
        {
            Debug.Log(" DealWithLongTimeNoTradeList ");
            GameManager.Instance.CloseWaitingPanel();
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(9), 40, 1f,
                "重新加载游戏场景");
        }
    }

    /// <summary>
    /// 更新市场界面道具
    /// </summary>
    public void UpdateMarketPageInfo(List<MarketIteamInfo> data)
    {
        // Back is hidden on page 1. All slots are hidden and unselected, then the first
        // min(data.Count, childCount) entries are shown in order; entries beyond the slot count
        // are not shown.
        marketPanelShowIteams.Clear();
        if (DF.marketPanelIteamPage == 1)
        {
            backPage_market.gameObject.SetActive(false);
        }
        else
        {
            backPage_market.gameObject.SetActive(true);
        }

        UpdateButtonIsUseful();
        for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
        {
            markertNode_ShowPanel.GetChild(i).gameObject.SetActive(false);
            markertNode_ShowPanel.GetChild(i).GetComponent<Toggle>().isOn = false;
        }

        IntInfoPanel();
        if (data.Count == 0)
        {
            return;
        }
        else
        {
            if (data.Count <= markertNode_ShowPanel.childCount)
            {
                //道具
                for (int i = 0; i < data.Count; i++)
                {
                    {
                        var itemNode = markertNode_ShowPanel.GetChild(i);
                        var index = data[i];
                        marketPanelShowIteams.Add(index.id);
                        itemNode.gameObject.SetActive(true);
                        itemNode.GetComponent<MarketIteam>().UpdateMarketIteamInfo(index);
                    }
                }
            }
            else if (data.Count > markertNode_ShowPanel.childCount)
            {
                for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
                {
                    var itemNode = markertNode_ShowPanel.GetChild(i);
                    var index = data[i];
                    marketPanelShowIteams.Add(index.id);
                    itemNode.gameObject.SetActive(true);
                    itemNode.GetComponent<MarketIteam>().UpdateMarketIteamInfo(index);
                }
            }
        }
    }

    public void UpdateMarketIteamPrice(int iteamID)
    {
        // Uses the shared indices of marketPanelShowIteams and the slot children; each slot
        // showing this id gets the cached today and current prices.
        for (int i = 0; i < marketPanelShowIteams.Count; i++)
        {
            if (marketPanelShowIteams[i] == iteamID && DF.tradingsDic.ContainsKey(iteamID))
            {
                markertNode_ShowPanel.GetChild(i).GetComponent<MarketIteam>()
                                     .UpdatePrice(DF.tradingsDic[iteamID].TodayPrice, DF.tradingsDic[iteamID].CurPrice);
            }
        }
    }

    #endregion


    /// <summary>
    /// 更新按钮状态
    /// </summary>
    public void UpdateButtonIsUseful()
    {
        // Buttons are greyed by disabling the Button component and tinting it black rather than
        // through interactable. Buy +1 needs diamonds above the cost of the current count and a
        // count below 10000 / 10^rarity; sell +1 also needs more units owned than chosen.
        // IteamsPrice may start a price fetch when nothing is cached.
        if (InfoPanelType == 1)
        {
            if (DF.playerData.Diamond > IteamsPrice(0) && iteamCount < 10000f / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)))
            {
                addCount.enabled = true;
                addCount.image.color = Color.white;
            }
            else
            {
                addCount.enabled = false;
                addCount.image.color = Color.black;
            }
        }
        else if (InfoPanelType == 2)
        {
            if (DF.bpItemDataDic.ContainsKey(selectIteamID) && DF.bpItemDataDic[selectIteamID].count > iteamCount && iteamCount < 10000f / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)))
            {
                addCount.enabled = true;
                addCount.image.color = Color.white;
            }
            else
            {
                addCount.enabled = false;
                addCount.image.color = Color.black;
            }
        }
        else
        {
            addCount.enabled = false;
            reduceCount.enabled = false;
            addCount.image.color = Color.black;
            reduceCount.image.color = Color.black;
        }

        // This sets the −1 state over what the branches above chose: it is enabled whenever the
        // count is above zero.
        if (iteamCount == 0)
        {
            reduceCount.enabled = false;
            reduceCount.image.color = Color.black;
        }
        else
        {
            reduceCount.enabled = true;
            reduceCount.image.color = Color.white;
        }

        //市场界面翻页按钮状态更新

        if (!DF.isHasNextPage_market)
        {
            nextPage_market.enabled = false;
            nextPage_market.image.color = Color.black;
        }
        else
        {
            nextPage_market.enabled = true;
            nextPage_market.image.color = Color.white;
        }


        // Market paging follows the DF flags; the backpack buttons below follow the local page
        // index and the tab's page count.
        if (!DF.isHasBackPage_market)
        {
            backPage_market.enabled = false;
            backPage_market.image.color = Color.black;
        }
        else
        {
            backPage_market.enabled = true;
            backPage_market.image.color = Color.white;
        }

        //背包界面翻页按钮状态更新


        if (DF.backPackData[packBackTipSelectNum_Market].Count - 1 <= packBackPageNum_Market)
        {
            nextPage_backpack.enabled = false;
            nextPage_backpack.image.color = Color.black;
        }
        else
        {
            nextPage_backpack.enabled = true;
            nextPage_backpack.image.color = Color.white;
        }


        if (packBackPageNum_Market == 0)
        {
            backPage_backpack.enabled = false;
            backPage_backpack.image.color = Color.black;
        }
        else
        {
            backPage_backpack.enabled = true;
            backPage_backpack.image.color = Color.white;
        }

        // The quantity editor and the buy/sell button appear only while an item is selected (type
        // 1 or 2).
        if (InfoPanelType == 2 || InfoPanelType == 1)
        {
            NumNode.gameObject.SetActive(true);
            buyOrSaleBtn.gameObject.SetActive(true);
            addCount.gameObject.SetActive(true);
            reduceCount.gameObject.SetActive(true);
        }
        else
        {
            buyOrSaleBtn.gameObject.SetActive(false);
            addCount.gameObject.SetActive(false);
            reduceCount.gameObject.SetActive(false);
            NumNode.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Totals the cost of iteamCount units one unit at a time. Each unit adds
    /// GetTradingPrice(today, current)[type], then the current price moves on through GetNewPrice,
    /// so later units can cost differently from the first. Type 0 is used for buying and 1 for
    /// selling; a count of 0 gives 0 and a count of 1 skips the price step.
    /// </summary>
    public int IteamsPrice(int type)
    {
        int a = 0;

        if (DF.tradingsDic.ContainsKey(selectIteamID))
        {
            float curPrice1 = DF.tradingsDic[selectIteamID].CurPrice;
            float tadPrice1 = DF.tradingsDic[selectIteamID].TodayPrice;
            for (int i = 0; i < iteamCount; i++)
            {
                a += ATM.ATMTools.GetTradingPrice(tadPrice1, curPrice1)[type];
                if (iteamCount != 1)
                {
                    curPrice1 = ATM.ATMTools.GetNewPrice(curPrice1, type);
                }
            }
        }
        else
        {
            // With no cached price it returns 0, requests the price and schedules the five-second
            // fallback again; CancelInvoke first keeps repeated calls from stacking several
            // fallbacks.
            CancelInvoke("DealWithLongTimeNoTradeList");
            RegistAsync();
            Invoke("DealWithLongTimeNoTradeList", 5);
        }

        return a;
    }

    /// <summary>
    /// 购买增加10个所需的价格
    /// </summary>
    /// <returns></returns>
    public int BuyAdd10IteamPrice()
    {
        // Same per-unit walk as IteamsPrice(0), but for iteamCount + 10 units; at count 5 it
        // prices 15 units. A missing price starts a fetch without scheduling the fallback and
        // returns 0.
        int a = 0;
        int count;
        count = iteamCount + 10;
        if (DF.tradingsDic.ContainsKey(selectIteamID))
        {
            float curPrice1 = DF.tradingsDic[selectIteamID].CurPrice;
            float tadPrice1 = DF.tradingsDic[selectIteamID].TodayPrice;
            for (int i = 0; i < count; i++)
            {
                a += ATM.ATMTools.GetTradingPrice(tadPrice1, curPrice1)[0];
                if (count != 1)
                {
                    curPrice1 = ATM.ATMTools.GetNewPrice(curPrice1, 0);
                }
            }
        }
        else
        {
            RegistAsync();
        }

        return a;
    }

    /// <summary>
    /// 购买减少10个所需的价格
    /// </summary>
    /// <returns></returns>
    public int BuyReduce10IteamPrice()
    {
        // Buy cost of iteamCount − 10 units, or 0 when the count is 10 or less; a missing price is
        // handled as in IteamsPrice.
        int a = 0;
        if (DF.tradingsDic.ContainsKey(selectIteamID))
        {
            float curPrice1 = DF.tradingsDic[selectIteamID].CurPrice;
            float tadPrice1 = DF.tradingsDic[selectIteamID].TodayPrice;
            if (iteamCount > 10)
            {
                for (int i = 0; i < iteamCount - 10; i++)
                {
                    a += ATM.ATMTools.GetTradingPrice(tadPrice1, curPrice1)[0];
                    if (iteamCount != 1)
                    {
                        curPrice1 = ATM.ATMTools.GetNewPrice(curPrice1, 0);
                    }
                }
            }
        }
        else
        {
            CancelInvoke("DealWithLongTimeNoTradeList");
            RegistAsync();
            Invoke("DealWithLongTimeNoTradeList", 5);
        }

        return a;
    }

    async void RegistAsync()
    {
        // Callers do not wait for this. On a non-null reply the cached entry for the reply's
        // ItemId is replaced and the detail panel rebuilt, which resets the count to 1; a null
        // reply changes nothing.
        TradeData data = await NetManager.Instance.GameService.SinglePrice(selectIteamID);
        if (data != null)
        {
            GameManager.Instance.CloseWaitingPanel();
            if (DF.tradingsDic.ContainsKey(data.ItemId))
            {
                DF.tradingsDic.Remove(data.ItemId);
            }

            DF.tradingsDic.Add(data.ItemId, data);
            UpdateIteamInfoPanelAllInfo();
        }
    }

    /// <summary>
    /// 更新道具详情界面数量和价格
    /// </summary>
    public void UpdateIteamPriceInfo()
    {
        // Refreshes the buttons, then the total and confirmation text for the current count. When
        // buying with too few diamonds, the button turns grey and disabled and a warning sound
        // plays.
        UpdateButtonIsUseful();
        countNum.text = iteamCount.ToString();
        if (InfoPanelType == 1)
        {
            int priceInt = IteamsPrice(0);
            price.text = $"{priceInt}";

            if (DF.playerData.Diamond < priceInt)
            {
                buyOrSaleBtn.GetComponent<Image>().sprite = greey;
                buyOrSaleBtn.enabled = false;
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1f, 1);
                btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(14);
                price.color = new Color(1, 0, 0);
            }
            else
            {
                buyOrSaleBtn.enabled = true;
                buyOrSaleBtn.GetComponent<Image>().sprite = yellow;
                btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);
                price.color = new Color(0, 1, 0);
            }

            // The item is expected to be in DF.tradingsDic here. The buy text switches to a
            // price-change variant once the total reaches 1.1 × current price × count; e.g. with
            // price 100 and count 3 it switches at a total of 330.
            TradeData cPrice = DF.tradingsDic[selectIteamID];
            if (priceInt < 1.1 * cPrice.CurPrice * iteamCount)
            {
                发送信息 =
                    $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)} \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(1)}《 <color=#325EFFff>{GameData.GetIteamName(selectIteamID)}</color> 》  ? \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(46)}  <color=#ffff00ff>{priceInt} </color>  {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)} ";
            }
            else if (priceInt >= 1.1 * cPrice.CurPrice * iteamCount)
            {
                发送信息 =
                    $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)}  \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(1)}《 <color=#325EFFff>{GameData.GetIteamName(selectIteamID)} </color> 》  ? \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(47)} <color=#ffff00ff>  {((cPrice.CurPrice - cPrice.TodayPrice) / cPrice.TodayPrice).ToString("F2")}  </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(48)} <color=#ffff00ff> {priceInt} </color>  {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)}） ";
            }
        }
        else if (InfoPanelType == 2)
        {
            // The sell total is IteamsPrice(1) cut to 85% and truncated for display. The warning
            // variant applies at or below 0.8 × current price × count; without a cached price the
            // text is left as it was.
            float priceFloat = IteamsPrice(1) * 0.85f;
            price.text = $"{(int) priceFloat}";
            if (!DF.tradingsDic.TryGetValue(selectIteamID, out TradeData cPrice)) return;
            if (priceFloat > 0.8 * cPrice.CurPrice * iteamCount)
            {
                发送信息 =
                    $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)} \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(49)} 《 <color=#325EFFff>{GameData.GetIteamName(selectIteamID)}</color> 》  ?  {Singleton<TextDataManger>.Instance.LocalLanguageDesc(50)} {(int) priceFloat} {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)} ";
            }
            else if (priceFloat <= 0.8 * cPrice.CurPrice * iteamCount)
            {
                发送信息 =
                    $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)} \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(49)} 《 <color=#325EFFff>{GameData.GetIteamName(selectIteamID)}</color> 》  ?  {Singleton<TextDataManger>.Instance.LocalLanguageDesc(51)} <color=#ffff00ff>  {100f * (cPrice.CurPrice - cPrice.TodayPrice) / cPrice.TodayPrice:F2} </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(52)} <color=#ffff00ff> {(int) priceFloat} </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)})  ";
            }
        }
    }

    /// <summary>
    /// 更新道具详情界面
    /// </summary>
    public void UpdateIteamInfoPanelAllInfo()
    {
        // Runs when an item is selected or its price arrives: cancels the pending fallback, sets
        // the count to 1 and rebuilds every detail field.
        CancelInvoke("DealWithLongTimeNoTradeList");
        UpdateButtonIsUseful();
        NumNode.gameObject.SetActive(true);
        buyOrSaleBtn.enabled = true;
        if (selectIteamID != 0)
        {
            infoNode_Info.text = GameData.GetIteamDesc(selectIteamID);
        }

        maxPanelInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(853) + " ?";
        ownCoin.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);
        price.color = new Color(0, 1, 0);
        iteamCount = 1;
        countNum.text = iteamCount.ToString();
        if (InfoPanelType == 1)
        {
            int priceInt = IteamsPrice(0);
            // Totals above 999999 are shown in millions with two decimals plus a localized suffix;
            // 2500000 shows as "2.50" followed by it.
            if (priceInt > 999999)
            {
                price.text = (priceInt / 1000000f).ToString("F2") + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else
            {
                price.text = $"{priceInt}";
            }

            infoPanelPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(121);

            buyOrSaleBtn.GetComponent<Image>().sprite = yellow;
            btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);

            if (DF.playerData.Diamond < priceInt)
            {
                buyOrSaleBtn.GetComponent<Image>().sprite = greey;
                buyOrSaleBtn.enabled = false;
                btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(14);
                price.color = new Color(1, 0, 0);
            }

            TradeData cPrice = DF.tradingsDic[selectIteamID];
            if (priceInt < 1.1 * cPrice.CurPrice * iteamCount)
            {
                发送信息 =
                    $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)}  \n{Singleton<TextDataManger>.Instance.LocalLanguageDesc(1)}《  <color=#325EFFff>{GameData.GetIteamName(selectIteamID)}</color> 》  ? \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(46)}  <color=#ffff00ff>{priceInt} </color>  {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)} ";
            }
            else if (priceInt >= 1.1 * cPrice.CurPrice * iteamCount)
            {
                发送信息 =
                    $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)} \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(1)}《  <color=#325EFFff>{GameData.GetIteamName(selectIteamID)} </color> 》  ? \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(47)} <color=#ffff00ff>  {((cPrice.CurPrice - cPrice.TodayPrice) / cPrice.TodayPrice).ToString("F2")}  </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(48)} <color=#ffff00ff> {priceInt} </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)}） ";
            }
        }
        else if (InfoPanelType == 2)
        {
            // Sell mode uses the blue button and selling labels; the confirmation text is built
            // only when a price is cached.
            float priceFloat = IteamsPrice(1) * 0.85f;

            price.text = $"{(int) priceFloat}";
            infoPanelPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(119);
            buyOrSaleBtn.GetComponent<Image>().sprite = blue;
            btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(120);
            if (DF.tradingsDic.ContainsKey(selectIteamID))
            {
                TradeData cPrice = DF.tradingsDic[selectIteamID];
                if (priceFloat > 0.8 * cPrice.CurPrice * iteamCount)
                {
                    发送信息 =
                        $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)} \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(49)} 《 <color=#325EFFff>{GameData.GetIteamName(selectIteamID)}</color> 》  ?  {Singleton<TextDataManger>.Instance.LocalLanguageDesc(50)} {(int) priceFloat} {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)} ";
                }
                else if (priceFloat <= 0.8 * cPrice.CurPrice * iteamCount)
                {
                    发送信息 =
                        $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(45)} \n {Singleton<TextDataManger>.Instance.LocalLanguageDesc(49)} 《 <color=#325EFFff>{GameData.GetIteamName(selectIteamID)}</color> 》  ?   {Singleton<TextDataManger>.Instance.LocalLanguageDesc(51)} <color=#ffff00ff>  {(int) (100f * (cPrice.CurPrice - cPrice.TodayPrice) / cPrice.TodayPrice)} </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(52)} <color=#ffff00ff> {(int) priceFloat} </color> {Singleton<TextDataManger>.Instance.LocalLanguageDesc(21)})  ";
                }
            }
        }
        else
        {
            // With no selection type the quantity editor stays hidden.
            NumNode.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化道具信息面板
    /// </summary>

    public void IntInfoPanel()
    {
        // Resets selection, type and quantity to zero and hides the quantity, max-prompt and ±10
        // controls; many handlers call it when a selection may have gone stale.
        infoNode_Info.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(123);
        InfoPanelType = 0;
        selectIteamID = 0;
        fileID = 0;
        iteamCount = 0;
        countNum.text = iteamCount.ToString();
        price.text = "0";
        maxNumPanel.gameObject.SetActive(false);
        ownCoin.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);
        add10.gameObject.SetActive(false);
        reduce10.gameObject.SetActive(false);
        NumNode.gameObject.SetActive(false);
    }

    /// <summary>
    /// 交易消息返回
    /// </summary>
    /// <param name="code"></param>
    /// <param name="info"></param>
    /// <param name="count"></param>
    public void OnTrade(int code, int iteamID, PriceModel info, int count)
    {
        // Results for id 0 or an item without a name are ignored.
        if (GameData.GetIteamName(iteamID) == "" || iteamID == 0)
        {
            return;
        }

        if (info == null)
        {
            // A null price model counts as a failed trade: a notice appears and the item is
            // blacklisted, which blocks single trades of it until a later successful trade removes
            // it.
            GameManager.Instance.OpenMessageBox(
                                                Singleton<TextDataManger>.Instance.LocalLanguageDesc(16) +
                                                GameData.GetIteamName(iteamID) +
                                                Singleton<TextDataManger>.Instance.LocalLanguageDesc(17),
                                                40,
                                                1f,
                                                "普通弹窗");
            DF.BlackIteamList.Add(iteamID);
        }
        else
        {
            switch (code)
            {
                // A buy succeeds only with a positive price, enough diamonds and a current price
                // accepted by CheckIntNum. It charges diamonds, stores the new prices,
                // unblacklists the item and adds the units to DF.bpItemDataDic.
                case 1:
                    //购买
                    if (info.Price > 0 && DF.playerData.Diamond >= info.Price
                                       && ATM.ATMTools.CheckIntNum(info.CurPrice))
                    {
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(18) +
                                                      " 《 <color=#325EFFff> " +
                                                      GameData.GetIteamName(iteamID) + "</color> 》");
                        DF.playerData.Diamond -= (long) info.Price;
                        if (DF.tradingsDic.ContainsKey(iteamID))
                        {
                            DF.tradingsDic[iteamID].CurPrice = info.CurPrice;
                            DF.tradingsDic[iteamID].TodayPrice = info.TodayPrice;
                        }
                        else
                        {
                            DF.tradingsDic.Add(iteamID, new ChatApp.Shared.TradeData()
                            {
                                CurPrice = info.CurPrice, ItemId = iteamID, TodayPrice = info.TodayPrice
                            });
                        }

                        if (DF.BlackIteamList.Contains(iteamID))
                        {
                            DF.BlackIteamList.Remove(iteamID);
                        }

                        if (DF.bpItemDataDic.ContainsKey(iteamID))
                        {
                            DF.bpItemDataDic[iteamID].count += count;
                        }
                        else
                        {
                            DF.bpItemDataDic.Add(iteamID, new ATM.Iteam()
                            {
                                iteamID = iteamID,
                                count = count
                            });
                        }
                    }
                    else
                    {
                        // On failure the item is blacklisted once; that break skips the refresh
                        // inside the case, though the shared refresh after the switch still runs.
                        // An already blacklisted item gets no notice and goes through the in-case
                        // refresh.
                        if (!DF.BlackIteamList.Contains(iteamID))
                        {
                            GameManager.Instance.OpenMessageBox(
                                                                Singleton<TextDataManger>.Instance.LocalLanguageDesc(
                                                                    16) + GameData.GetIteamName(iteamID) +
                                                                Singleton<TextDataManger>.Instance.LocalLanguageDesc(
                                                                    17),
                                                                40,
                                                                1f,
                                                                "普通弹窗");
                            DF.BlackIteamList.Add(iteamID);
                            break;
                        }
                    }

                    UpdateMarketIteamPrice(iteamID);
                    ATM.ATMTools.DisposeBackPackInfo();
                    UpdateBackPackPageInfo();
                    break;
                // A sale succeeds with a positive price and a valid current price. It credits
                // diamonds, stores prices and unblacklists; the backpack entry, expected to exist,
                // is reduced by count or removed when count reaches what is held.
                case 2:
                    //出售
                    if (info.Price > 0 && ATM.ATMTools.CheckIntNum(info.CurPrice))
                    {
                        DF.playerData.Diamond += (long) info.Price;
                        if (DF.tradingsDic.ContainsKey(iteamID))
                        {
                            DF.tradingsDic[iteamID].CurPrice = info.CurPrice;
                            DF.tradingsDic[iteamID].TodayPrice = info.TodayPrice;
                        }
                        else
                        {
                            DF.tradingsDic.Add(iteamID, new ChatApp.Shared.TradeData()
                            {
                                CurPrice = info.CurPrice, ItemId = iteamID, TodayPrice = info.TodayPrice
                            });
                        }

                        if (DF.BlackIteamList.Contains(iteamID))
                        {
                            DF.BlackIteamList.Remove(iteamID);
                        }

                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(19) +
                                                      " 《 <color=#325EFFff> " +
                                                      GameData.GetIteamName(iteamID) + "</color> 》 " +
                                                      Singleton<TextDataManger>.Instance.LocalLanguageDesc(20) +
                                                      " <color=#000EFFff>" + info.Price + "</color>   " +
                                                      Singleton<TextDataManger>.Instance.LocalLanguageDesc(21));
                        if (DF.bpItemDataDic[iteamID].count > count)
                        {
                            DF.bpItemDataDic[iteamID].count -= count;
                        }
                        else
                        {
                            DF.bpItemDataDic.Remove(iteamID);
                        }
                    }
                    else
                    {
                        if (!DF.BlackIteamList.Contains(iteamID))
                        {
                            GameManager.Instance.OpenMessageBox(
                                                                Singleton<TextDataManger>.Instance.LocalLanguageDesc(
                                                                    16) + " " + GameData.GetIteamName(iteamID) + " " +
                                                                Singleton<TextDataManger>.Instance.LocalLanguageDesc(
                                                                    17),
                                                                40,
                                                                1f,
                                                                "普通弹窗");
                            DF.BlackIteamList.Add(iteamID);
                            break;
                        }
                    }

                    UpdateMarketIteamPrice(iteamID);
                    ATM.ATMTools.DisposeBackPackInfo();
                    UpdateBackPackPageInfo();
                    break;
            }
        }


        // Shared refresh: the backpack is rebuilt, then IntInfoPanel clears the selection, and the
        // price label ends up showing the traded item's current price, truncated.
        ATM.ATMTools.DisposeBackPackInfo();
        UpdateBackPackPageInfo();
        UpdateIteamPriceInfo();
        IntInfoPanel();
        ownCoin.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);

        if (DF.tradingsDic.ContainsKey(iteamID))
        {
            price.text = ((int) DF.tradingsDic[iteamID].CurPrice).ToString();
        }
    }

    /// <summary>
    /// 更新界面上引用交易物品数据的元素状态
    /// </summary>
    /// <param name="itemID"></param>
    public void UpdateUIElementsState(int itemID)
    {
        // Called when an item's data changes. If the item is on the current backpack page, the
        // detail totals are recomputed; that recompute works on selectIteamID, not itemID. If the
        // item is in the market grid, its slot price is updated.
        if (backPackPanelShowIteams.Count > 0 && backPackPanelShowIteams.Contains(itemID))
        {
            UpdateIteamPriceInfo();
        }

        if (marketPanelShowIteams.Count > 0 && marketPanelShowIteams.Contains(itemID))
        {
            UpdateMarketIteamPrice(itemID);
        }
    }
}
