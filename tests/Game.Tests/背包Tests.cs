/*
 * Drives the backpack and StudySkillPanel UI end to end. Each test first seeds the Player returned
 * by 进主场景 with items and tower settings. It then opens the backpack, selects the item in the tab
 * that lists it and presses use. Finally it checks the Player, bpItemDataDic, playerData and
 * on-screen text against each other. 用 needs the tab toggles to exist before it clicks them, so it
 * calls 打开背包 first.
 */
using System;
using System.Linq;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 背包, 道具, 学技能 (#7): 背包分页分栏, 选中道具经 StudySkillPanel 对当前塔 (0 号) 使用, 自动学习, 资质面板
public class 背包Tests
{
    /// <summary>
    /// Both prefixes end in a slash so child paths are appended directly.
    /// </summary>
    const string 背包 = "Canvas/BackPackSys(Clone)/", 面板 = "Canvas/StudySkillPanel(Clone)/";
    /// <summary>
    /// The order matches the index into backPackData that 用 searches, so index j picks the toggle
    /// of the tab holding the item.
    /// </summary>
    static readonly string[] 栏 = { "iteam", "common", "advanced", "top" };

    // 服务器上先摆好玩家 (道具, 塔), 再登录进主场景
    static Player 进主场景(Action<Player> 布置, params int[] 道具和数量)
    {
        return Play.服务器玩家(Play.进主场景(安排: p =>
        {
            // The array is read as id, count pairs: (100011, 1) gives one 100011. An odd-length
            // array throws on i + 1.
            for (int i = 0; i < 道具和数量.Length; i += 2) p.PlayerData.DicHandling(道具和数量[i], 道具和数量[i + 1]);
            // 布置 runs after the items are handed over and may be null when no tower setup is
            // needed.
            布置?.Invoke(p);
        }));
    }

    static void 打开背包()
    {
        // Clicks only when the panel is not open, so the repeated calls from 用 leave an open panel
        // as it is.
        if (!UIManager.Instance.IsOpen(EnumUIType.BackPackSys)) Host.Click("Canvas/TownSkillShowPanel/背包Btn");
        // One frame lets the panel build its children before callers look up paths under 背包.
        Host.Frame();
    }

    /// <summary>
    /// Counts the SkillBook cells currently built under objpanel, which is the current page of the
    /// current tab.
    /// </summary>
    static int 显示的格数() => Host.Find(背包 + "objpanel").GetComponentsInChildren<SkillBook>().Length;

    // 在背包里点中道具 (切到它所在的栏), 选资质, 点使用
    static void 用(int 道具, string 资质 = null)
    {
        打开背包();
        // Picks the first of the four tabs whose entry 0 lists the item. First throws if none
        // does, so the item must already be in the backpack data.
        int j = Enumerable.Range(0, 4).First(k => DF.backPackData[k][0].iteams.Any(x => x.id == 道具));
        Host.Toggle(背包 + "tipNode/" + 栏[j], true);
        // skillID holds the item id, so the cell is matched by it. Toggling its select child opens
        // StudySkillPanel for that item.
        var 格 = Host.Find(背包 + "objpanel").GetComponentsInChildren<SkillBook>().First(b => b.skillID == 道具);
        Host.Toggle(背包 + "objpanel/" + 格.name + "/select", true);
        Host.Frame();
        // 资质 names a toggle under apGroup, such as "att" or "hp", for items that act on one
        // aptitude.
        if (资质 != null) Host.Toggle(面板 + "apGroup/" + 资质, true);
        Host.Click(面板 + "useBtn");
        // One second lets the server reply arrive and the UI update before the caller asserts.
        Host.Run(1f);
    }

    /// <summary>
    /// The last HudComponent under hudNode is the newest tip, and the result is null when none is
    /// shown.
    /// </summary>
    static string 提示() => GameManager.Instance.hudNode.GetComponentsInChildren<HudComponent>().LastOrDefault()?.Str;
    static string 文字(int id) => TextDataManger.Instance.LocalLanguageDesc(id);
    /// <summary>
    /// The item counts as used up only when the dictionary has dropped the id and the Player holds
    /// none.
    /// </summary>
    static bool 用完了(Player p, int 道具) => !DF.bpItemDataDic.ContainsKey(道具) && p.PlayerData.ItemCount(道具) == 0;

    [Fact]
    public void 学技能书_塔学会技能_书离开背包()
    {
        var p = 进主场景(null, 100011, 1);
        用(100011);
        Assert.True(用完了(p, 100011));
        Assert.Equal(new[] { 10011 }, p.TowersData[0].SkillList);
        Assert.Equal(new[] { 10011 }, DF.playerData.skills[0].skills);
        // With the only copy used, the count reads 0 and use is disabled.
        Assert.Equal("0", Host.Find(面板 + "countText").GetComponent<Text>().text);
        Assert.False(Host.Find(面板 + "useBtn").GetComponent<Button>().interactable);
    }

    [Fact]
    public void 技能格满_新书顶掉旧技能并提示旧技能()
    {
        // SlotNum 1 with 10031 already learned fills the only slot, so learning 10011 must replace
        // 10031.
        var p = 进主场景(q => { q.TowersData[0].SlotNum = 1; q.TowersData[0].SkillList.Add(10031); }, 100011, 1);
        用(100011);
        Assert.Equal(new[] { 10011 }, DF.playerData.skills[0].skills);
        // The message joins text 77 with the replaced skill id wrapped in color markup.
        Assert.Contains(文字(77) + "<color=#00ffffff>10031</color>", Play.消息框());
    }

    [Fact]
    public void 各种道具经面板使用_塔按服务器回复变化()
    {
        // HpPoints 3 gives the 500051 step a point to take back, leaving 2.
        var p = 进主场景(q => { q.Layer = 4; q.TowersData[0].HpPoints = 3; },
            500001, 1, 500012, 1, 500051, 1, 500041, 1, 500021, 1);
        活动Play.买一件(600021);   // 化蛟神术在活动中心卖
        var 塔 = p.TowersData[0];
        用(500001);     // 66天赋石: 资质重洗
        Assert.True(用完了(p, 500001));
        Assert.Equal(塔.HpTalent, DF.playerData.ZzTrList[0].Hp);
        用(500012, "att");     // 药水: 攻击资质
        Assert.True(用完了(p, 500012));
        Assert.Equal(塔.AtkTalent, DF.playerData.ZzTrList[0].Atk);
        // Shows the talent times 1000 to one decimal over 1500.0. A talent of 1.2345 reads "1234.5
        // / 1500.0".
        Assert.Equal((塔.AtkTalent * 1000).ToString("F1") + " / 1500.0", Host.Find("Canvas/ScrUIRightPanle/AptitudePanel/att_text").GetComponent<Text>().text);
        用(500051, "hp");     // 洗点丹: 血量点退回一点
        Assert.True(用完了(p, 500051));
        Assert.Equal((2, 2), (DF.playerData.HpSpot[0], DF.playerData.SpotSurplus[0]));
        Assert.Equal((2, 2), (塔.HpPoints, 塔.Points));
        用(500041);     // 变异卷轴
        Assert.True(用完了(p, 500041));
        Assert.Equal((1, 1), (DF.playerData.isvariation[0], 塔.Variation));
        用(500021);     // 竞技场门票
        Assert.True(用完了(p, 500021));
        Assert.Equal(p.BattleData.ArenaTimes, DF.jjcNum);
        Assert.Equal(1, DF.ArenaItemLimit);
        用(600021);     // 化蛟神术
        Assert.True(用完了(p, 600021));
        Assert.Contains(11162, DF.playerData.skills[0].skills);
        Assert.Contains(11162, 塔.SkillList);
    }

    [Fact]
    public void 自动学习_只用绿书_用完停下()
    {
        // Auto study must consume all three 100011 and leave the single 100012 in place.
        var p = 进主场景(q => { q.TowersData[0].SlotNum = 1; q.TowersData[0].SkillList.Add(10011); }, 100011, 3, 100012, 1);
        打开背包();
        Host.Toggle(背包 + "tipNode/common", true);
        // skill0 is the first cell of the common tab, picked by name instead of through 用.
        Host.Toggle(背包 + "objpanel/skill0/select", true);
        Host.Frame();
        Host.Click(面板 + "autoBtn");
        Assert.True(DF.isAutoStudy);
        Assert.True(Host.RunUntil(() => !DF.isAutoStudy, 5));
        Assert.True(用完了(p, 100011));
        Assert.Equal(1, p.PlayerData.ItemCount(100012));
        Assert.Equal(文字(296), Play.消息框());
        // The 自动学习中 indicator is checked one second after auto study has stopped.
        Host.Run(1f);
        Assert.False(StudySkillPanel.instance.自动学习中.activeSelf);
    }

    [Fact]
    public void 背包分栏分页()
    {
        // At 18 cells per page, 20 books fill page one and leave 2 on page two.
        var 绿书 = GameData.iteamDataManager.GetAllData().Where(d => d.Type == 1 && d.Rarity == 1).Take(20);   // 20 本: 两页
        // 100013 and two 500011 are appended so the top and iteam tabs have content too.
        进主场景(null, 绿书.SelectMany(d => new[] { d.PropID, 1 }).Concat(new[] { 100013, 1, 500011, 2 }).ToArray());
        打开背包();
        Host.Toggle(背包 + "tipNode/common", true);
        Assert.Equal(18, 显示的格数());
        Host.Click(背包 + "nextPage");
        Assert.Equal(2, 显示的格数());
        Assert.False(Host.Find(背包 + "nextPage").GetComponent<Button>().enabled);
        Host.Click(背包 + "backPage");
        Assert.Equal(18, 显示的格数());
        Host.Toggle(背包 + "tipNode/advanced", true);
        // No advanced item was given, so warn shows for the empty tab.
        Assert.True(Host.Find(背包 + "warn").activeSelf);
        Host.Toggle(背包 + "tipNode/top", true);
        Assert.Equal(100013, Host.Find(背包 + "objpanel").GetComponentInChildren<SkillBook>().skillID);
        Host.Toggle(背包 + "tipNode/iteam", true);
        var 格 = Host.Find(背包 + "objpanel").GetComponentInChildren<SkillBook>();
        Assert.Equal((500011, "2"), (格.skillID, 格.text.text));
    }

    [Fact]
    public void 用不了的道具_留在背包_客户端多出的道具被清掉_变异塔用66先确认()
    {
        var p = 进主场景(q => q.TowersData[0].Variation = 1, 500041, 1, 500021, 1, 500001, 1);
        // 500011 exists only in bpItemDataDic and not on the Player. Using it must give text 342,
        // drop the entry and leave Atk unchanged.
        DF.bpItemDataDic.Add(500011, new ATM.Iteam { iteamID = 500011, count = 1 });   // 服务器上没有
        ATM.ATMTools.DisposeBackPackInfo();
        var 资质 = DF.playerData.ZzTrList[0].Atk;
        用(500011, "att");
        Assert.Equal(文字(342), 提示());
        Assert.False(DF.bpItemDataDic.ContainsKey(500011));
        Assert.Equal(资质, DF.playerData.ZzTrList[0].Atk);
        用(500041);     // 已变异
        Assert.Equal(文字(341), 提示());
        // Raising ArenaItemLimit to 3 makes the ticket refused with text 336.
        DF.ArenaItemLimit = 3;
        用(500021);     // 今天的门票已用满
        Assert.Equal(文字(336), 提示());
        Assert.Equal((1, 1), (p.PlayerData.ItemCount(500041), p.PlayerData.ItemCount(500021)));
        Assert.True(DF.bpItemDataDic.ContainsKey(500041) && DF.bpItemDataDic.ContainsKey(500021));
        // Tower 0 has Variation 1, so 500001 first shows text 335 and consumes nothing until oKBtn
        // is clicked.
        用(500001);
        Assert.Equal(文字(335), Play.消息框());
        Assert.Equal(1, p.PlayerData.ItemCount(500001));
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Host.Run(1f);
        Assert.True(用完了(p, 500001));
        Assert.Equal(p.TowersData[0].HpTalent, DF.playerData.ZzTrList[0].Hp);
    }
}
