/*
 * Drives the detail panel for one activity product: its prices, stock counts, buy button and a
 * countdown to the end of the activity. UpdateActivityInfo fills the labels and the stock state
 * from a Product, and UpdateBalanceNum refreshes only the stock part. Update decrements the
 * remaining time every frame but redraws it at most once every 200 ms. When the time reaches zero,
 * the button is locked. Clicking opens a confirmation box that carries Index, which is taken from
 * Product.Amount.
 */
using System;
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class ActivityIteamInfo : MonoBehaviour
{
    public Text name;           // 商品名称
    public Text oldPrice;       // 原价    活动价格；
    public Text curPrice;       // 现价
    public Text balance;        // 剩余数量
    public Text canBuyNum;      // 每天可购买数量
    public Text buyNum;         // 已经购买数量
    public Text btnText;        // 按钮文字
    public Text time;           // 剩余时间

    public int _saleNum;        // 可购买数量
    public int _leftNum;        // 剩余数量
    public int _canBuyNum;      // 每天可购买数量
    public int _buyNum;         // 已经购买数量
    public int _iteamID;        // 商品ID
    public Button btn;          // 购买按钮

    public int Index;       // 商品Index
    public int iteamID;     // 商品实际id
    private float _time;     // 活动剩余时间

    /// <summary>
    /// Tick count after which Update may redraw; Update pushes it forward by timeSpanMs after each
    /// redraw.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;
    const int timeSpanMs = 200;   // 发送间隔时间

    void Start()
    {
        // The timer key is _iteamID as text, read once. It therefore uses whatever _iteamID holds
        // when Start runs.
        _time = TimerManager.Instance.GetTimerLeft(_iteamID.ToString());

        btn.onClick.AddListener(delegate ()
        {
            Debug.LogWarning($"Index : {Index}");

            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(250) + GameData.GetIteamName(_iteamID) + " ? ",TipsEnum.活动商品, 1, "活动商品", Index);
        });
    }

    void Update()
    {
        // Clamped at zero so the countdown never goes negative, even between redraws.
        _time = Mathf.Max(0f, _time - Time.deltaTime);
        // The time still decrements every frame, so skipping the redraw loses no time.
        if (Environment.TickCount <= nextSendTickCount)
            return;
        // Hours, minutes and seconds without zero padding; for example, 3725 seconds shows "1 : 2
        // : 5".
        time.text = $"{(int)_time / 3600} : {(int)(_time % 3600) / 60} : {(int)(_time % 3600) % 60}";

        if (_time <= 0)
        {
            btnText.text = TextDataManger.Instance.LocalLanguageDesc(243);  // 已经结束
            btn.interactable = false;
            btn.image.color = Color.black;
        }
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// 更新剩余数量
    /// </summary>
    /// <param name="info"></param>
    public void UpdateBalanceNum(Product info)
    {
        _leftNum = info.LeftNum;
        balance.text = TextDataManger.Instance.LocalLanguageDesc(244) + info.LeftNum;
        _buyNum = info.SaleNum;
        buyNum.text = TextDataManger.Instance.LocalLanguageDesc(251) + info.SaleNum;

        // Buying is enabled only when LeftNum exceeds SaleNum and is positive. For example,
        // LeftNum 5 and SaleNum 3 enables it, while 3 and 3 locks it.
        if (info.LeftNum > info.SaleNum && info.LeftNum > 0) 
        {
            btnText.text = TextDataManger.Instance.LocalLanguageDesc(122);
            btn.interactable = true;
            btn.image.color = Color.white;
        }
        else
        {
            btnText.text = TextDataManger.Instance.LocalLanguageDesc(243);
            btn.interactable = false;
            btn.image.color = Color.black;
        }
    }
    /// <summary>
    /// 更新活动信息
    /// </summary>
    /// <param name="info"></param>
    public void UpdateActivityInfo(Product info)
    {
        // Index comes from Amount and is later passed to the message box when buying.
        Index = info.Amount;
        _canBuyNum = info.LeftNum;        //每天可购买的数量
        canBuyNum.text = TextDataManger.Instance.LocalLanguageDesc(252) + info.LeftNum;
        name.text = GameData.GetIteamName(info.ItemId);
        oldPrice.text = TextDataManger.Instance.LocalLanguageDesc(0) + Utils.将数字转化kmb进((long)info.OriginalPrice);
        curPrice.text = "现价: " + Utils.将数字转化kmb进((long)info.CurrentPrice);
        _iteamID = info.ItemId;
        // The stock labels and button state are refreshed from the same Product last.
        UpdateBalanceNum(info);
    }
}
