/*
 * Drives the in-game market panel through UI clicks and checks that diamonds and backpack counts
 * agree in two places: the server-side PlayerData and the client caches in DF. 进主场景 seeds the
 * server account before entering the main scene and returns the live server PlayerData, so later
 * assertions read the server's copy directly. 打开交易行 must run before any panel path is used,
 * because it waits for the first market row to exist. Every purchase or sale goes through the
 * notice-board confirmation before the server state changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class 交易行Tests
{
    const string 面板 = "Canvas/MarketPanel(Clone)/";

    // 新账号带着钻石和书 (服务器上先放好) 进主场景
    internal static ChatApp.Shared.PlayerData 进主场景(long 钻石, params int[] 书)
    {
        var id = Play.进主场景(安排: p => { p.PlayerData.Diamond = 钻石; foreach (var b in 书) p.PlayerData.DicHandling(b); });
        return Play.服务器玩家(id).PlayerData;
    }

    static void 打开交易行()
    {
        Host.Click("Canvas/ScrUILeftPanle/MarketMail_Btn");
        // Waits up to 5 seconds for the first market row so later clicks find populated rows; the
        // extra half second lets the panel settle before toggles are sent.
        Assert.True(Host.RunUntil(() => Host.Find(面板 + "markertNode_ShowPanel/iteam0") != null, 5));
        Host.Run(0.5f);
    }

    /// <summary>
    /// Has no null check, so it throws when the node is missing; use it only on paths that are
    /// expected to exist.
    /// </summary>
    static string 文字(string path) => Host.Find(面板 + path).GetComponent<Text>().text;

    [Fact]
    public void 买卖按替身行情改钻石和背包()
    {
        var d = 进主场景(1000, 100031);
        打开交易行(); // 背包里有普通书: 停在 "普通" 标签
        Host.Toggle(面板 + "tipNodes/iteam", true);
        Assert.True(Host.RunUntil(() => 文字("markertNode_ShowPanel/iteam0/_name").Contains("10011"), 5));
        Host.Toggle(面板 + "markertNode_ShowPanel/iteam0", true); // 稀有度1, 行情 200
        Host.Frame();
        // One extra unit at the quoted 200 per unit gives a price of 2 × 200 = 400, so the balance
        // after buying is 1000 − 400 = 600.
        Host.Click(面板 + "addCount");
        Assert.Equal("400", 文字("price"));
        Host.Click(面板 + "buyOrSaleBtn");
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Host.RunUntil(() => DF.bpItemDataDic.ContainsKey(100011), 5));
        Assert.Equal((2, 2, 600L, 600L), (d.ItemCount(100011), DF.bpItemDataDic[100011].count, d.Diamond, DF.playerData.Diamond));

        Host.Toggle(面板 + "tipNodes/common", true);
        Host.Run(0.5f);
        Host.Toggle(面板 + "backpackNode_ShowPanel/book0/select", true); // 10031
        // 170 is 85% of 200; after this sale the balance becomes 600 + 170 = 770.
        Assert.True(Host.RunUntil(() => 文字("price") == "170", 5)); // 此页行情没有它: SinglePrice 取价, 卖价八五折
        Host.Click(面板 + "buyOrSaleBtn");
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Host.RunUntil(() => !DF.bpItemDataDic.ContainsKey(100031), 5));
        Assert.Equal((0, 770L, 770L), (d.ItemCount(100031), d.Diamond, DF.playerData.Diamond));
        // The two bought copies of 100011 remain and now sit in the first backpack slot.
        Assert.Equal("2", 文字("backpackNode_ShowPanel/book0/num"));

        Host.Click(面板 + "SaleGroupBtn"); // 批量出售: 每 500 毫秒卖一批
        Host.Toggle(面板 + "backpackNode_ShowPanel/book0/groupSelect", true);
        Host.Click(面板 + "buyOrSaleBtn");
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        // Batch selling both remaining copies adds 2 × 170 = 340, taking 770 to 1110 on server and
        // client alike.
        Assert.True(Host.RunUntil(() => !DF.bpItemDataDic.ContainsKey(100011), 5));
        Assert.Equal((0, 1110L, 1110L), (d.ItemCount(100011), d.Diamond, DF.playerData.Diamond));
    }

    [Fact]
    public void 超出钻石或数量的交易被拒()
    {
        var d = 进主场景(250, 100031);
        打开交易行();
        Host.Toggle(面板 + "markertNode_ShowPanel/iteam0", true); // 第 3 页 10113, 400 > 250
        Host.Frame();
        Assert.False(Host.Click(面板 + "buyOrSaleBtn"));
        Assert.Equal("14", 文字("btnName"));

        Host.Toggle(面板 + "backpackNode_ShowPanel/book0/select", true); // 只有 1 本
        Host.Frame();
        Assert.False(Host.Click(面板 + "addCount"));
        Assert.Equal("1", 文字("countNum"));

        // Only the server copy is lowered, so the client still shows 250 and lets the click
        // through; the server's refusal is what gets tested.
        d.Diamond = 100; // 服务器上钻石已不够: 回复为空, 弹窗并拉黑此物品
        Host.Toggle(面板 + "markertNode_ShowPanel/iteam1", true); // 10131, 200
        Host.Frame();
        Host.Click(面板 + "buyOrSaleBtn");
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Host.RunUntil(() => DF.BlackIteamList.Contains(100131), 5));
        Assert.Equal("1610131" + "17", Play.消息框());
        Assert.Equal((100, 250L, 0), (d.Diamond, DF.playerData.Diamond, d.ItemCount(100131)));
        // Clears the blacklist entry because DF is static and would otherwise carry it into later
        // tests.
        DF.BlackIteamList.Remove(100131);
    }

    [Fact]
    public void 翻页()
    {
        Play.进主场景();
        打开交易行();
        Assert.Null(Host.Find(面板 + "backPage_market")); // 第一页没有上一页
        Host.Click(面板 + "nextPage_market");
        Assert.True(Host.RunUntil(() => 文字("markertNode_ShowPanel/iteam0/_name").Contains("10072"), 5));
        Host.Run(0.3f);
        Host.Click(面板 + "backPage_market");
        Assert.True(Host.RunUntil(() => 文字("markertNode_ShowPanel/iteam0/_name").Contains("10011"), 5));

        Host.Toggle(面板 + "tipNodes/top", true); // 第 13 页起, 共 15 页
        // Three next-page clicks move from page 13 through 15 onto the empty page 16; the short
        // run before each click lets the previous page change finish.
        for (int i = 0; i < 3; i++)
        {
            Host.Run(0.3f);
            Assert.True(Host.Click(面板 + "nextPage_market"));
        }
        Assert.True(Host.RunUntil(() => !Host.Find(面板 + "nextPage_market").GetComponent<Button>().enabled, 5)); // 第 16 页是空的
        Assert.False(Host.Click(面板 + "nextPage_market"));
    }
}
