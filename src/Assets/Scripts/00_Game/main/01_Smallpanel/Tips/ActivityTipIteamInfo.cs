/*
 * Drives a limited-time shop item tip. UpdateTipInfo loads a product, starts a countdown timer
 * keyed by its item id and resets the chosen quantity. UpdateText and CheckBtn then redraw the
 * labels and enable or disable the minus, plus and buy buttons. The plus and minus listeners
 * change _num and call UpdateText, so each quantity change rechecks affordability, purchase limit,
 * stock and countdown. Update refreshes the remaining-time label from the same TimerManager entry
 * at most every 200 ms. Past purchases are read from DF.playerData.hasBuyACIteam, keyed by the
 * product's Amount.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ATM;
using ZendaNix;

public class ActivityTipIteamInfo : MonoBehaviour
{
    public Text tItle;
    public Text time;
    public Text curPrice;
    public Text oldPrice;
    public Text quotaNum;
    public Text PurchasedNum;
    public Text numText;
    public Text totalPriceText;
    public Text stockNum;
    public Text ownDimon;
    public int _num = 0;
    public Button reduceBtn;
    public Button addBtn;
    public Button buyBtn;
    public Text buyBtnText;
    /// <summary>
    /// Current product. It is replaced in Start and in UpdateTipInfo, and read by every other
    /// method.
    /// </summary>
    ChatApp.Shared.Product _info;
    public Text curPriceTitle;
    public Text originalPriceTitle;
    public Text totalPrice;
    public Text ownPrice;
    /// <summary>
    /// Set in Awake, so the last instance to wake replaces any earlier one.
    /// </summary>
    public static ActivityTipIteamInfo Instance;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Start replaces _info, so a product passed to UpdateTipInfo before Start runs is
        // discarded. The three buttons below stay disabled unless this fresh product's ItemId is
        // positive.
        _info = new ChatApp.Shared.Product();
        reduceBtn.onClick.AddListener(() =>
        {
            // There is no lower bound here; CheckBtn, reached through UpdateText, disables this
            // button once _num drops below 1.
            _num--;
            UpdateText();
        });
        addBtn.onClick.AddListener(() =>
        {
            _num++;
            UpdateText();
        });
        buyBtn.onClick.AddListener(() =>
        {
            // A two-second "ActivityGoods" timer throttles the buy button, so clicks while it runs
            // do nothing. The confirmation box receives the product Amount and the chosen
            // quantity.
            if (TimerManager.Instance.GetTimerLeft("ActivityGoods") <= 0)
            {
                TimerManager.Instance.AddTimer("ActivityGoods", 2);
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(330) + _num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + GameData.GetIteamName(_info.ItemId) + " ? ", 40, 1f, "活动商品", new int[] { _info.Amount, _num });
            }
        });
        addBtn.interactable = _info.ItemId > 0;
        reduceBtn.interactable = _info.ItemId > 0;
        buyBtn.interactable = _info.ItemId > 0;
        curPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(467);
        originalPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(468);
        totalPrice.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(469);
        ownPrice.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(470);

    }

    // 计数器
    private int nextSendTickCount = Environment.TickCount;
    // 发送时间
    private const int timeSpanMs = 200;
    // Update is called once per frame
    void Update()
    {


        // 检查时间
        if (Environment.TickCount <= this.nextSendTickCount) { return; }
        // Reads the countdown started in UpdateTipInfo. For example, 3725 seconds prints as 1 : 2
        // : 5 (3725/3600 = 1, 125/60 = 2, 125%60 = 5).
        float timeLeft = TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString());
        time.text = $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(465)}: {(int)timeLeft / 3600} : {(int)((timeLeft % 3600) / 60)} : {(int)((timeLeft % 3600) % 60)}";
        this.nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    public void UpdateTipInfo(ChatApp.Shared.Product info)
    {
        _info = info;
        tItle.text = GameData.GetIteamName(info.ItemId);
        curPrice.text = ZendaNix.Utils.将数字转化kmb进(info.CurrentPrice);
        oldPrice.text = ZendaNix.Utils.将数字转化kmb进(info.OriginalPrice);
        // Hours and minutes of the remaining span are converted to seconds, and the seconds field
        // of ExpireDate is added. For example, 2 h 10 min left gives 7800 plus that field.
        TimeSpan timeSpan = info.ExpireDate - DateTime.Now;
        int showTime = timeSpan.Hours * 3600 + timeSpan.Minutes * 60 + info.ExpireDate.Second;
        // A timer is started only when none is left for this item id, so reopening the tip keeps a
        // running countdown. Its callback reruns CheckBtn when it expires.
        if (TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString()) == 0)
            TimerManager.Instance.AddTimer(info.ItemId.ToString(), showTime, () =>
            {
                CheckBtn();
            });
        // Quantity resets to 0 for each product, which keeps the buy button disabled until plus is
        // pressed.
        _num = 0;
        UpdateText();
    }
    public void UpdateText()
    {
        numText.text = _num.ToString();
        totalPriceText.text = ZendaNix.Utils.将数字转化kmb进(_info.CurrentPrice * _num);
        // A missing key means nothing has been bought yet, which is shown as 0.
        if (DF.playerData.hasBuyACIteam.ContainsKey(_info.Amount))
            PurchasedNum.text = $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(251)} : {DF.playerData.hasBuyACIteam[_info.Amount]}";
        else
            PurchasedNum.text = $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(251)} : {0}";
        stockNum.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(466) + " : " + ZendaNix.Utils.将数字转化kmb进(_info.LeftNum) + " / " + ZendaNix.Utils.将数字转化kmb进(_info.SaleNum);
        quotaNum.text = $"{Singleton<TextDataManger>.Instance.LocalLanguageDesc(252)} : {_info.LimitTimes}";
        ownDimon.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);
        CheckBtn();
    }
    public void CheckBtn()
    {
        // Plus stays enabled only if the diamonds cover one more unit, the quantity is under the
        // limit, stock remains and the item id is nonzero. For example, with price 100, 250
        // diamonds and _num 2: 100*3 = 300 > 250, so plus is disabled.
        reduceBtn.interactable = _num >= 1;
        // With no purchase record the cap is LimitTimes. With a record the cap is LimitTimes minus
        // purchases, so LimitTimes 5 with 3 bought stops plus at _num 2.
        if (!DF.playerData.hasBuyACIteam.ContainsKey(_info.Amount))
        {
            if (DF.playerData.Diamond < _info.CurrentPrice * (_num + 1) || _info.ItemId == 0 || _num >= _info.LimitTimes || _info.LeftNum <= 0)
                addBtn.interactable = false;
            else
                addBtn.interactable = true;
        }
        else if (DF.playerData.Diamond < _info.CurrentPrice * (_num + 1) || _num >= (_info.LimitTimes - DF.playerData.hasBuyACIteam[_info.Amount]) || _info.LeftNum <= 0 || _info.LimitTimes == DF.playerData.hasBuyACIteam[_info.Amount] || _info.ItemId == 0)
            addBtn.interactable = false;
        else
            addBtn.interactable = true;

        // Buy needs all of these: a positive quantity the diamonds cover, a running countdown, a
        // nonzero item, stock left, and purchases still under LimitTimes.
        if (_num <= 0 || DF.playerData.Diamond < _info.CurrentPrice * _num || TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString()) <= 0 || _info.ItemId == 0 || _info.LeftNum <= 0 || (DF.playerData.hasBuyACIteam.ContainsKey(_info.Amount) && DF.playerData.hasBuyACIteam[_info.Amount] >= _info.LimitTimes))
        {
            buyBtn.interactable = false;
        }
        else
        {
            buyBtn.interactable = true;
        }

        // Label priority: empty stock shows text 367 even if the countdown has also ended.
        // Otherwise an ended countdown shows 366, and any other state shows 122.
        if (_info.LeftNum <= 0)
            buyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(367);
        else if (TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString()) <= 0)
            buyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(366);
        else
            buyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);

    }
}
