/*
 * Buys limited activity products, claims the newcomer and growth gifts, and lists a product added
 * through the GM tool scene. It checks server and client counts and the limits the server
 * enforces. 活动Play opens the activity center on one tab, selects a product by its position in
 * DF.productList and buys a single unit; the chat tests reuse it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 从主场景打开活动中心, 在新人嘉年华里选中卖这件道具的商品
public static class 活动Play
{
    public const string 详情 = "Canvas/ActivityPanel(Clone)/npTimeACNode/tipInfo/";

    public static void 打开(string 页签)
    {
        Host.Click("Canvas/ScrUILeftPanle/Activity_Btn");
        Host.Run(1f);
        Host.Toggle("Canvas/ActivityPanel(Clone)/tabs/" + 页签, true);
        Host.Run(1f);
    }

    public static void 打开选中(int 道具)
    {
        打开("cuteNewToggle");
        // Uses the product's index in DF.productList as the "#n" clone suffix, which relies on the
        // list order matching the row order; an absent item gives index −1.
        Host.Toggle("Canvas/ActivityPanel(Clone)/npTimeACNode/npTimeACSP/actInfo_iteam(Clone)#" + Array.FindIndex(DF.productList, x => x.ItemId == 道具) + "/Select", true);
    }

    // 买一件, 关掉活动面板, 展开收起的按钮组
    public static void 买一件(int 道具)
    {
        打开选中(道具);
        Host.Click(详情 + "addBtn");
        Host.Click(详情 + "buyBtn");
        商店Play.确定();
        Host.Click("Canvas/ActivityPanel(Clone)/quiteBtn");
        // Expands the collapsed left button group again after the panel is closed.
        Host.Click("Canvas/ScrUILeftPanle/ButtonGroupBtn");
    }
}

public class 活动Tests
{
    const string 面板 = "Canvas/ActivityPanel(Clone)/";

    [Fact]
    public void 买活动商品花魔石_不能超过限购()
    {
        var id = 商店Play.进主场景(p => p.PlayerData.Diamond = 1000);
        var d = Play.服务器玩家(id).PlayerData;
        活动Play.打开("cuteNewToggle");
        const string 详情 = 面板 + "npTimeACNode/tipInfo/";
        Host.Toggle(面板 + "npTimeACNode/npTimeACSP/actInfo_iteam(Clone)/Select", true); // 单价 100, 限购 5
        Host.Run(0.5f);
        for (int i = 0; i < 3; i++) Host.Click(详情 + "addBtn");
        Host.Click(详情 + "buyBtn");
        商店Play.确定();
        // Three units at 100 each: 1000 − 300 = 700.
        Assert.Equal((700L, 3), (d.Diamond, d.ItemCount(500031)));
        Assert.Equal((700L, 3), (DF.playerData.Diamond, DF.bpItemDataDic[500031].count));
        // The quantity stays at 3 after buying, but only 2 of the limit of 5 remain. So adding is
        // disabled, and the next buy is refused by the server.
        Assert.False(Host.Find(详情 + "addBtn").GetComponent<Button>().interactable);

        Host.Run(2f);
        Host.Click(详情 + "buyBtn"); // 数量仍是 3, 只剩 2 次
        商店Play.确定();
        Assert.Equal("已达购买上限", 商店Play.HUD());
        Assert.Equal((700L, 3), (d.Diamond, d.ItemCount(500031)));
    }

    [Fact]
    public void GM工具上架的商品_活动中心有售_库存减少_限购()
    {
        Play.开始();
        SceneManager.LoadScene("GM");
        Host.Frame();
        const string 工具 = "Canvas/SpecialGMTool/";
        // Fills every GM input field, then adds the product; the tool's HUD text confirms the
        // addition.
        foreach (var (框, 值) in new[] { ("year", "2099"), ("month", "6"), ("day", "30"), ("hour", "12"), ("minute", "0"), ("second", "0"),
            ("itemId", "500051"), ("SaleNum", "10"), ("oriPrice", "300"), ("curPrice", "150"), ("limitNum", "2") })
            Host.Type(工具 + 框 + "InputField", 值);
        Host.Click(工具 + "addProductBtn");
        Assert.True(Host.RunUntil(() => Host.Find(工具 + "hudText").GetComponent<Text>().text.Contains("添加商品 500051 : 1"), 5));

        var id = 商店Play.进主场景(p => p.PlayerData.Diamond = 1000);
        var d = Play.服务器玩家(id).PlayerData;
        活动Play.打开选中(500051);
        Host.Run(0.5f);
        Host.Click(活动Play.详情 + "addBtn");
        Host.Click(活动Play.详情 + "addBtn");
        Assert.False(Host.Find(活动Play.详情 + "addBtn").GetComponent<Button>().interactable); // 限购 2
        Host.Click(活动Play.详情 + "buyBtn");
        商店Play.确定();
        // Two units at the current price of 150 cost 300, leaving 700, and stock falls from 10 to
        // 8.
        Assert.Equal((700L, 2), (d.Diamond, d.ItemCount(500051)));
        Assert.Equal(8, Array.Find(DF.productList, x => x.ItemId == 500051).LeftNum);
        Assert.EndsWith(": 8 / 10", Host.Find(活动Play.详情 + "stockNum").GetComponent<Text>().text);
    }

    [Fact]
    public void 萌新礼包领一次_再领被拒()
    {
        var id = 商店Play.进主场景(p => { });
        var d = Play.服务器玩家(id).PlayerData;
        活动Play.打开("newPlayerToggle");
        const string 按钮 = 面板 + "npDataACNode/npDataACSP/np0/getBtn";
        Assert.False(Host.Find(面板 + "npDataACNode/npDataACSP/np1/getBtn").GetComponent<Button>().interactable); // 第二天的
        Host.Click(按钮);
        Host.Run(1f);
        Assert.Equal(1, d.ItemCount(500011));
        Assert.Equal(1, DF.bpItemDataDic[500011].count);
        Assert.False(Host.Find(按钮).GetComponent<Button>().interactable);

        // Dropping the local claimed mark makes the button clickable again while the server still
        // holds the claim, so the HUD shows localized text 428 and no item is added.
        DF._MoeSinRewardedList.Remove(1); // 别处已领过, 本机状态还没更新
        ActivityPanel.Instance.UpdateInfoData();
        Host.Run(2f);
        Host.Click(按钮);
        Host.Run(1f);
        Assert.Equal(TextDataManger.Instance.LocalLanguageDesc(428), 商店Play.HUD());
        Assert.Equal(1, d.ItemCount(500011));
    }

    [Fact]
    public void 成长礼包领普通档_将军令档未开通不可领()
    {
        var id = 商店Play.进主场景(p => { });
        var d = Play.服务器玩家(id).PlayerData;
        活动Play.打开("grownToggle");
        const string 节点 = 面板 + "JJLGiftACNode/";
        // The general-order track stays disabled while it is not activated, and the regular second
        // tier stays locked until that layer is reached.
        Assert.False(Host.Find(节点 + "jjlDownNode/down0").GetComponent<Button>().interactable);
        Assert.False(Host.Find(节点 + "jjlUpNode/up1").GetComponent<Button>().interactable); // 第 2 层还没到
        Host.Click(节点 + "jjlUpNode/up0");
        Host.Run(1f);
        Assert.Equal(1, d.ItemCount(500011));
        Assert.Equal("已领取", Host.Find(节点 + "jjlUpNode/up0/Text").GetComponent<Text>().text);
        Assert.False(Host.Find(节点 + "jjlUpNode/up0").GetComponent<Button>().interactable);
    }
}
