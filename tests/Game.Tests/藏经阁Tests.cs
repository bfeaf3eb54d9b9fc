/*
 * Tests the 藏经阁 group purchase and its draw. 打开藏经阁 reaches the panel through the dungeon panel and
 * waits for seven CJGNetInfos entries. 买一组 adds a group, moves each of the 13 books into it and
 * confirms. The tests then check the spent books, the group's btnType and the voucher paid after
 * the draw.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 藏经阁Tests
{
    /// <summary>
    /// 组 points at the first cjgSample clone, so every step works on that one group.
    /// </summary>
    const string 面板 = "Canvas/CJGPanel(Clone)/", 组 = 面板 + "playerCPNode/cjgSample(Clone)/";
    // 13 本稀有度3的书: 号码相隔大于2 (组内不许相邻), 12 本3阶解开全部 13 格
    static readonly int[] 书 = { 100013, 100033, 100073, 100093, 100113, 100133, 100153, 100173, 100193, 100213, 101003, 101023, 101043 };

    // 19:50-20:10 之间 tjBtn/sureBtn 随设备时钟不可点; 这里在主线程上直接触发按钮的事件, 测的是与时刻无关的部分
    static void 按(string path)
    {
        var b = Host.Find(path).GetComponent<Button>();
        // A temporary Toggle forwards its change to onClick.Invoke. The click therefore fires even
        // when the Button is not interactable, and the Toggle is destroyed afterwards.
        var g = new GameObject("按下");
        g.AddComponent<Toggle>().onValueChanged.AddListener(_ => b.onClick.Invoke());
        Host.Toggle("按下", true);
        Object.Destroy(g);
        Host.Frame();
    }

    static void 打开藏经阁()
    {
        Host.Click("Canvas/ScrUILeftPanle/FuBenBtn"); // CjgPanelBtn 要 VIP 999, 从副本面板进
        Host.Frame();
        Host.Click("Canvas/FubenPanel(Clone)/IconNode/cjg(Clone)/SureBtn");
        // Waits for tjBtn to exist and seven net entries to arrive. The extra half second lets the
        // list render.
        Assert.True(Host.RunUntil(() => Host.Find(面板 + "tjBtn") != null && DF.CJGNetInfos.Count == 7, 5));
        Host.Run(0.5f);
    }

    // 添加一组, 从背包逐格放书, 确认购买
    static void 买一组(ChatApp.Shared.PlayerData d)
    {
        打开藏经阁();
        按(面板 + "tjBtn");
        // Each pass moves the first book shown in bpShowNode, so after 13 passes the group holds
        // every book.
        foreach (var _ in 书)
        {
            Assert.True(Host.Toggle(组 + "SelectNode/bpShowNode/bpIcon(Clone)", true));
            Host.Frame();
            Host.Click(组 + "SelectNode/bpShowNode/bpIcon(Clone)/btn");
            Host.Frame();
        }
        Assert.Equal(BtnType.Sure, DF.myCJGSamples[0].btnType);
        按(组 + "sureBtn");
        Assert.Contains("10013", Play.消息框());
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        // The purchase counts as done once the Player has no 书[0] left and cjgNum reaches 0.
        Assert.True(Host.RunUntil(() => d.ItemCount(书[0]) == 0 && DF.cjgNum == 0, 5));
        Host.Run(0.5f);
    }

    [Fact]
    public void 买一组用掉13本书_次数用完不能再加()
    {
        var d = 交易行Tests.进主场景(0, 书);
        买一组(d);
        Assert.All(书, b => Assert.Equal(0, d.ItemCount(b)));
        Assert.All(书, b => Assert.False(DF.bpItemDataDic.ContainsKey(b)));
        var g = Assert.Single(DF.myCJGSamples);
        Assert.Equal(书, g.cjgSamples.Select(x => x.iteam));
        Assert.Equal(BtnType.waitKJ, g.btnType);
        Assert.NotNull(Host.Find(组 + "bg/node/slot12"));

        Assert.False(Host.Find(面板 + "tjBtn").GetComponent<Button>().interactable);
        // 按 still fires onClick on the disabled tjBtn, so this checks that no second group
        // appears.
        按(面板 + "tjBtn");
        Assert.Single(DF.myCJGSamples);
        Assert.Single(Host.Find(面板 + "playerCPNode").GetComponentsInChildren<MyCJGSample>());
    }

    [Fact]
    public void 开奖后领取替身所给的兑换券()
    {
        var d = 交易行Tests.进主场景(0, 书);
        买一组(d);
        Host.Click(面板 + "quiteBtn");
        Host.Click("Canvas/ScrUILeftPanle/ButtonGroupBtn");
        Host.Frame();
        打开藏经阁(); // InitRecords: 替身此时开奖
        Assert.True(DF.CJGNetInfos.All(x => 书.Contains(x.iteamID)));
        var 组0 = DF.myCJGSamples[0];
        bool 中 = 组0.btnType == BtnType.Get; // 开奖随机: 界面按所示的 7 本判中奖与否, 替身须同样判
        Assert.True(中 || 组0.btnType == BtnType.NextTry);
        按(组 + "sureBtn");
        Host.Run(1f);
        // Voucher is positive exactly when the group won, and dhqNum must mirror it.
        Assert.Equal(中, d.Voucher > 0);
        Assert.Equal(d.Voucher, DF.dhqNum);
        if (中) Assert.Contains(d.Voucher + " 491", Play.消息框());
        // A win moves the group to HadGet, while a loss stays at NextTry.
        Assert.Equal(中 ? BtnType.HadGet : BtnType.NextTry, 组0.btnType);
    }
}
