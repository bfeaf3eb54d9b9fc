/*
 * Xunit tests for the ranking panel and the arena, run against the game server's in-process Store.
 * 只留 temporarily replaces every other player with a fixed set, so rank numbers and page contents
 * can be asserted exactly. The ranking test checks paging on both boards; the arena test plays one
 * fight and checks the points and count sent back to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChatApp.Shared;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 排行榜 (job 12) 与 竞技场 (job 13)
public class 排行竞技Tests
{
    const string 榜 = "Canvas/RankingPanel(Clone)/";
    /// <summary>
    /// Returns null when the path is not found, so waits can poll before the panel exists.
    /// </summary>
    static string 文字(string path) => Host.Find(path)?.GetComponent<Text>().text;
    /// <summary>
    /// Formats a row as "rank name", e.g. "1 榜6" for the top row.
    /// </summary>
    static string 行(int i) => 文字(榜 + "rankInfo/row" + i + "/rank") + " " + 文字(榜 + "rankInfo/row" + i + "/username");

    // 服务器上只留自己和新玩家 (别的测试注册的账号先拿开, 测完放回), 榜上人数就是定的
    static void 只留(string id, Player[] 新玩家, Action 测)
    {
        // Copied into a list first, so removing entries does not disturb the enumeration.
        var 别人 = Store.Players.Where(kv => kv.Key != id).ToList();
        foreach (var kv in 别人) Store.Players.TryRemove(kv.Key, out _);
        foreach (var p in 新玩家) Store.Players[p.Username] = p;
        // The finally block restores the store even when an assertion inside 测 throws.
        try { 测(); }
        finally
        {
            foreach (var p in 新玩家) Store.Players.TryRemove(p.Username, out _);
            foreach (var kv in 别人) Store.Players[kv.Key] = kv.Value;
        }
    }

    [Fact]
    public void 排行榜_竞技与层数两个榜翻页_名次按页连续()
    {
        var id = Play.进主场景();
        DF.LayerPageNum = 1; // 静态状态, 别的测试可能翻过
        // RankPoint runs 2000..2006 and Layer runs 100..94, so 榜6 tops the arena board, 榜0 tops
        // the layer board and the player under test ranks 8th on both.
        var 七人 = Enumerable.Range(0, 7).Select(i => new Player("rank" + i, "abc12345", "榜" + i, "") { RankPoint = 2000 + i, Layer = 100 - i }).ToArray();
        只留(id, 七人, () =>
        {
            Host.Click("Canvas/ScrUILeftPanle/RankPanel_Btn");
            Assert.True(Host.RunUntil(() => 行(0) == "1 榜6", 5));
            Assert.Equal("小明", 文字(榜 + "userInfo/username")); // 自己那一行
            Host.Click(榜 + "over");
            // Pages hold five rows, so page 2 shows ranks 6 to 8 in rows 0 to 2 and has no row3 or
            // next button.
            Assert.True(Host.RunUntil(() => 行(0) == "6 榜1", 5)); // 第 2 页只有 3 行: 6-8
            Assert.Equal("8 小明", 行(2));
            Assert.Null(Host.Find(榜 + "rankInfo/row3"));
            Assert.Null(Host.Find(榜 + "over"));

            Host.Toggle(榜 + "layer_Tog", true);
            Assert.True(Host.RunUntil(() => 行(0) == "1 榜0", 5));
            // The layer board shows no own-row block.
            Assert.Null(Host.Find(榜 + "userInfo"));
            Host.Click(榜 + "over");
            Assert.True(Host.RunUntil(() => 行(1) == "7 榜6", 5));
            Assert.Equal("8 小明", 行(2));
            Host.Click(榜 + "back");
            // Going back restores page 1, whose last row is rank 5.
            Assert.True(Host.RunUntil(() => 行(4) == "5 榜4", 5));
        });
    }

    [Fact]
    public void 竞技场挑战_对手全灭_胜负报给服务器()
    {
        var id = Play.进主场景(安排: p => { foreach (var t in p.TowersData) { t.AtkPoints = 1000; t.SpeedPoints = 100; } p.TowersData[0].SkillList.Add(13003); }); // 出手快又狠, 战斗短; 太阳塔带 13001 三级 (血上限四成)
        var 我 = Play.服务器玩家(id);
        var 对手 = new Player("jjc对手", "abc12345", "对手", "");
        只留(id, new[] { 对手 }, () =>
        {
            int 次数 = 我.BattleData.ArenaTimes;
            Host.Click("Canvas/ScrUILeftPanle/PVP_Btn");
            Assert.True(Host.RunUntil(() => 文字("Canvas/JJCPanel(Clone)/enemyGroup/enemy0/username") == "对手", 5));
            Host.Click("Canvas/JJCPanel(Clone)/enemyGroup/enemy0/challenge");
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "PVP_Panel_cc", 10));
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel", 30));
            // Every enemy tower must end at 0 HP, at least one own tower must survive, and none
            // may exceed its max HP.
            Assert.All(JJCManagerCC.Instance.eTr_z, t => Assert.Equal(0, t.Trdf.HpCur));
            Assert.Contains(JJCManagerCC.Instance.pTr_z, t => t.Trdf.HpCur > 0);
            Assert.All(JJCManagerCC.Instance.pTr_z, t => Assert.True(t.Trdf.HpCur <= t.Trdf.HpMax));
            // One win moves the two players 10 points apart, to 1010 and 990, and uses up one
            // arena attempt.
            Assert.Equal((1010, 990, 次数 - 1), (我.RankPoint, 对手.RankPoint, 我.BattleData.ArenaTimes));
            Assert.True(Host.RunUntil(() => DF.jjcNum == 次数 - 1, 3));
            Host.Click("Canvas/ScrUILeftPanle/PVP_Btn");                         // 不用重新登录, 两个面板都是服务器的新积分
            Assert.True(Host.RunUntil(() => 文字("Canvas/JJCPanel(Clone)/playerInfo/rank") == "1010", 5));
            Host.Click("Canvas/JJCPanel(Clone)/battleRank");
            // The battleRank button opens the ranking panel, which must already show the new 1010
            // score.
            Assert.True(Host.RunUntil(() => 文字(榜 + "userInfo/score") == "1010", 5));
        });
    }
}
