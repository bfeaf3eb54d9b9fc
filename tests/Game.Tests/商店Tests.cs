/*
 * Buys gift packs, the star pack, the month card and an ad reward through the shop panel,
 * comparing the server PlayerData with the client DF caches after each step. 商店Play is shared with
 * the activity and chat tests: its 进主场景 seeds the server player before login, 确定 confirms the
 * notice board and waits a second for the reply, and HUD reads the newest HUD message. 打开 opens
 * the shop on one tab and must run before any path under the panel is used.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 商店与活动测试的共用: 登录前在服务器上安排玩家数据; 最近的 HUD 提示
public static class 商店Play
{
    public static string 进主场景(Action<ChatApp.Shared.Player> 安排) => Play.进主场景(安排: 安排);

    /// <summary>
    /// Takes the last HudComponent as the newest message and returns null when the HUD node or any
    /// message is absent.
    /// </summary>
    public static string HUD() => Host.Find("GameManager(Clone)/hudNode")?.GetComponentsInChildren<HudComponent>().LastOrDefault()?.Str;

    public static void 确定()
    {
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Host.Run(1f);
    }
}

public class 商店Tests
{
    const string 面板 = "Canvas/ShopPanel(Clone)/";

    static void 打开(string 页签)
    {
        Host.Click("Canvas/ScrUILeftPanle/ShangCheng_Btn");
        Host.Run(0.5f);
        Host.Toggle(面板 + 页签, true);
        Host.Run(1f);
    }

    [Fact]
    public void 礼包用魔石和代金券兑换_代金券换魔石()
    {
        var id = 商店Play.进主场景(p => { p.PlayerData.Diamond = 150; p.PlayerData.Voucher = 20; });
        var d = Play.服务器玩家(id).PlayerData;
        打开("giftTgl");
        Host.Click(面板 + "giftNode/dayGift(Clone)/getBtn");
        // The day gift costs 100 of the 150 diamonds, leaving 50 and two of item 500011.
        商店Play.确定();
        Assert.Equal((50L, 2), (d.Diamond, d.ItemCount(500011)));
        Assert.Equal((50L, 2), (DF.playerData.Diamond, DF.bpItemDataDic[500011].count));
        Assert.False(Host.Find(面板 + "giftNode/dayGift(Clone)/getBtn").GetComponent<Button>().interactable); // 魔石不够了
        Host.Click(面板 + "giftNode/layerGift(Clone)/getBtn");
        商店Play.确定();
        // The layer gift takes 10 of the 20 vouchers, and the spend is also recorded in
        // AllCostVoucher.
        Assert.Equal((10, 10, 1), (d.Voucher, d.AllCostVoucher, d.ItemCount(500031)));
        Assert.Equal((10, 10, 1), (DF.dhqNum, DF.DHQCoast, DF.bpItemDataDic[500031].count));

        Host.Toggle(面板 + "changeTgl", true);
        Host.Run(0.5f);
        Host.Click(面板 + "changePanel/dh0/btn"); // 6 代金券换 1000 魔石
        商店Play.确定();
        // After the exchange there are 10 − 6 = 4 vouchers and 50 + 1000 = 1050 diamonds.
        Assert.Equal((4, 1050L), (d.Voucher, d.Diamond));
        Assert.Equal((4, 1050L), (DF.dhqNum, DF.playerData.Diamond));
    }

    [Fact]
    public void 星辰礼包用魔石买_只能买一次_看广告刷新后再买()
    {
        var id = 商店Play.进主场景(p => p.PlayerData.Diamond = 500);
        var d = Play.服务器玩家(id).PlayerData;
        打开("startTgl");
        Host.Click(面板 + "startPanel/dimondGift");
        Host.Run(1f);
        // The star pack costs 200, so 500 − 200 = 300.
        Assert.Equal((300L, 1), (d.Diamond, d.ItemCount(500031)));
        Assert.Equal((300L, 1), (DF.playerData.Diamond, DF.bpItemDataDic[500031].count));
        Assert.False(Host.Find(面板 + "startPanel/dimondGift").GetComponent<Button>().interactable);
        Host.Click(面板 + "refuseStartGiftBtn"); // 广告 -> AdsManager -> RefreshNewBundles
        Assert.True(Host.RunUntil(() => Host.Find(面板 + "startPanel/dimondGift").GetComponent<Button>().interactable, 3));
        Assert.False(Host.Find(面板 + "refuseStartGiftBtn").GetComponent<Button>().interactable); // 4 小时后才能再刷
    }

    [Fact]
    public void 月卡_没卡领不到_订单不付不给_测试付了经VerifyTxn开卡()
    {
        var id = 商店Play.进主场景(p => p.PlayerData.Diamond = 0);
        var d = Play.服务器玩家(id).PlayerData;
        打开("cardTgl");
        Assert.Null(Host.Find(面板 + "monthCardGetBtn"));
        // Forces the claim button visible so the test can show the server refuses a claim when no
        // card is held.
        NewShopPanel.Instance.monthCardGetBtn.gameObject.SetActive(true); // 界面状态过期还显示领取: 服务器也不给
        Host.Click(面板 + "monthCardGetBtn");
        Host.Run(0.5f);
        Assert.Equal("未开通月卡", 商店Play.HUD());
        Assert.Equal(0L, d.Diamond);

        Host.Click(面板 + "monthCardBtn");
        Host.Run(1f);
        Assert.Equal("交易失败", 商店Play.HUD());
        Assert.Equal(0L, d.Diamond);
        Assert.Null(Host.Find(面板 + "monthCardGetBtn"));

        // Marks the last order as paid through the SDK manager. Once the card opens the claim
        // button appears and the balance holds 300 diamonds.
        LechenSDKManger.instance.MarkPaid(LechenSDKManger.instance.lastOrderId);
        Assert.True(Host.RunUntil(() => Host.Find(面板 + "monthCardGetBtn") != null, 5));
        Assert.Equal((300L, 300L), (d.Diamond, DF.playerData.Diamond));
        Host.Click(面板 + "monthCardGetBtn");
        Host.Run(1f);
        // Claiming the daily reward adds 100 (300 → 400) and then disables the button.
        Assert.Equal((400L, 400L), (d.Diamond, DF.playerData.Diamond));
        Assert.False(Host.Find(面板 + "monthCardGetBtn").GetComponent<Button>().interactable);
    }

    [Fact]
    public void 看广告得代金券()
    {
        var id = 商店Play.进主场景(p => { });
        打开("ADSCM");
        Assert.Equal(10, DF.adsNum);
        Host.Click(面板 + "linkBtn");
        Host.Run(1f);
        Assert.Equal(1, Play.服务器玩家(id).PlayerData.Voucher);
        Assert.Equal((1, 9), (DF.dhqNum, DF.adsNum));
        Assert.False(Host.Find(面板 + "linkBtn").GetComponent<Button>().interactable); // 30 秒冷却
    }
}
