using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 主场景 GameMainPanel: 波次, Boss, 塔面板, 定时奖励
public class 主场景Tests
{
    // 登录前在服务器上安排玩家; 强塔: 魔法塔与大炮塔射程覆盖出兵点, 魔法塔攻速快
    static string 进主场景(Action<ChatApp.Shared.Player> 安排 = null, bool 强塔 = true)
    {
        return Play.进主场景(安排: p =>
        {
            // Tower boosts run before the caller's 安排, so the caller can override them.
            if (强塔) foreach (var i in new[] { 1, 3 }) { p.TowersData[i].RoundTalent = 1000; p.TowersData[i].SpeedTalent *= 50; }
            安排?.Invoke(p);
        });
    }

    /// <summary>
    /// Builds the full hierarchy path from the root, e.g. "Canvas/X/YesBtn", for Host.Click.
    /// </summary>
    static string 路径(Component c) => c.transform.parent ? 路径(c.transform.parent) + "/" + c.name : c.name;
    /// <summary>
    /// Returns the newest HUD text, or null when hudNode is missing or empty.
    /// </summary>
    static string HUD() => Host.Find("GameManager(Clone)/hudNode")?.GetComponentsInChildren<HudComponent>().LastOrDefault()?.Str;
    static string 文字(string path) => Host.Find(path).GetComponent<Text>().text;

    [Fact]
    public void 波次_敌人刷出_塔打死敌人_清波WaveEnd加金币()
    {
        var id = 进主场景();
        var em = ScrEnemyManageCC.Instance;
        Assert.True(Host.RunUntil(() => em.AllEnemys.Count > 0, 6));                       // 守卫 Guide 修正后才会刷出
        Assert.StartsWith("WKz_1民兵", em.AllEnemys[0].name);
        var 服 = Play.服务器玩家(id).PlayerData;
        Assert.True(Host.RunUntil(() => 服.Gold == 100 && DF.playerData.DataGold == 100, 30)); // 塔打光一波 -> WaveEnd, 客户端金币 = 服务器总数
        // Kills are only counted for towers 1 and 3, the boosted ones.
        Assert.True(DF.DataTrDeathEnemy[1] + DF.DataTrDeathEnemy[3] >= 24);
        // Formatted with the game's own helper so the label check does not depend on its number
        // format.
        Assert.Equal(ZendaNix.Utils.将数字转化kmb进(100), 文字("Canvas/ScrUIRightPanle/金币Text"));
    }

    [Fact]
    public void 敌人打塔_AddHpCur扣血刷新血条_新手层挡大伤害_不超上限()
    {
        进主场景(强塔: false);
        // Tower 2 with the weak defaults, so no wave kills it during the test.
        double max = DF.pDt.DataTrHpMax[2], hp = DF.playerData.HpCur[2];
        GameData.AddHpCur(2, -5);
        Assert.Equal(hp - 5, DF.playerData.HpCur[2]);
        Assert.Equal(DF.playerData.HpCur[2], ScrTrManageCC.Instance.Tr_z[2].attr.HpCur);
        Assert.Equal((float)((hp - 5) / max), Host.Find("Canvas/ScrUIRightPanle/HpCur_Image_z2").GetComponent<Image>().fillAmount);
        // Worked example: hp 200 → 195 after the first hit. A -40 hit is above a tenth of 195 and
        // is blocked.
        GameData.AddHpCur(2, -(int)(hp / 5));                                              // 1~4 层: 一击过当前血量 1/10 不扣
        Assert.Equal(hp - 5, DF.playerData.HpCur[2]);
        // Healing is clamped: +1000 lands exactly on the maximum.
        GameData.AddHpCur(2, 1000);
        Assert.Equal(max, DF.playerData.HpCur[2]);
    }

    // 右面板升级按钮把太阳塔升到 5 级, 加一点 -> 点 GoBoss -> 弹窗 Yes -> BossStart -> Boss 波 -> 打完 BossEnd -> 胜利 -> 奖励面板 -> x2 看广告 -> BossEndAgain
    [Fact]
    public void Boss_开打_打完胜利领奖_看广告翻倍()
    {
        var id = 进主场景(p => p.PlayerData.Gold = 217);                                     // 1 层: 太阳塔 5 级才能打 Boss; 1->5 级共 217 金
        var 服 = Play.服务器玩家(id);
        var 塔 = 服.TowersData[0];
        // Levels rise one per click. Each step is awaited before the next click so the server sees
        // them in order.
        for (int lv = 2; lv <= 5; lv++)
        {
            Host.Click("Canvas/ScrUIRightPanle/UpLv_Button");
            Assert.True(Host.RunUntil(() => DF.playerData.Lever[0] == lv, 3));
        }
        Assert.Equal(5, 塔.Level);
        Assert.Equal(服.PlayerData.Gold, DF.playerData.DataGold);
        Assert.False(Host.Find("Canvas/ScrUIRightPanle/UpLv_Button").GetComponent<Button>().interactable); // 金币不够升 6 级: 点了不升
        Host.Click("Canvas/ScrUIRightPanle/UpLv_Button");
        Host.Run(0.3f);
        Assert.Equal(5, DF.playerData.Lever[0]);
        double 血 = DF.playerData.HpCur[0];
        Host.Click("Canvas/ScrUIRightPanle/AddPoint_Button_z0");                            // 加一点血量上限
        Assert.True(Host.RunUntil(() => DF.playerData.HpSpot[0] == 5 && 塔.HpPoints == 5, 3));
        // A point in HP also raises current HP by TrUpHpAddNum[0], capped at the maximum.
        Assert.Equal(Math.Min(血 + (int)DataConfig.TrUpHpAddNum[0], DF.pDt.DataTrHpMax[0]), DF.playerData.HpCur[0]); // 加血量点也加当前血
        Assert.Equal(塔.Points, DF.playerData.SpotSurplus[0]);
        Assert.Equal(((long)DF.pDt.DataTrHpMax[0]).ToString(), 文字("Canvas/ScrUIRightPanle/HpPoint_Text"));
        Assert.True(Host.RunUntil(() => Host.Find("Canvas/ScrUILeftPanle/GoBoos_Btn") != null, 3));
        Host.Click("Canvas/ScrUILeftPanle/GoBoos_Btn");
        // One frame for the popup to open and one more before Yes is clicked.
        Host.Frame();
        var 弹窗 = ScrUITanChuangPanle.Instance;
        Assert.True(弹窗 && 弹窗.YesNoPanle.activeSelf);
        Host.Frame();
        Host.Click(路径(弹窗.YesBtn));
        Assert.True(Host.RunUntil(() => DF.GoBoos时期阀, 10));
        Assert.Equal(1, ScrEnemyManageCC.Instance.当前刷波类型);
        Assert.True(Play.服务器玩家(id).IgnoreData.IsGoingBoss);
        Assert.True(Host.RunUntil(() => UIManageCC.Instance.ui_胜利界面已经打开阀, 40));
        Assert.True(DF.DataTrAttValue[0] > 0);                                             // 太阳塔也打了
        // Winning the boss moves the layer from 1 to 2 on both server and client.
        Assert.Equal(2, 服.Layer);
        Assert.Equal(2, DF.playerData.DataBoNum);
        Assert.Equal(服.PlayerData.Gold, DF.playerData.DataGold);
        Host.Click("GameManager(Clone)/victoryPanel/button");
        Assert.Equal("2000", 文字("GameManager(Clone)/coinsNum"));
        long 金 = 服.PlayerData.Gold, 钻 = 服.PlayerData.Diamond;
        Host.Click("GameManager(Clone)/awardIteampanel/adsX2Btn");
        // Doubling adds another 2000 gold and 10 diamonds, and the label goes from 2000 to 4000.
        Assert.True(Host.RunUntil(() => DF.playerData.DataGold == 金 + 2000, 5));
        Assert.Equal(钻 + 10, 服.PlayerData.Diamond);
        Assert.Equal("4000", 文字("GameManager(Clone)/coinsNum"));
        Assert.Null(服.IgnoreData.BossEndReward);                                         // 只能翻倍一次
        GameManager.Instance.DoubleAwardAds(1);
        // The server cleared the reward, so a second doubling is answered with an error HUD.
        Assert.True(Host.RunUntil(() => HUD() == "客户端数据异常, 奖励不存在", 3));
    }

    [Fact]
    public void Boss_复活币_已在打Boss只提示_够就扣_不够只提示()
    {
        var id = 进主场景(p => { p.TowersData[0].Level = 5; p.PlayerData.DicHandling(500031, 1); });
        var 服 = Play.服务器玩家(id);
        Host.Click("Canvas/ScrUILeftPanle/GoBoos_Btn");
        Host.Frame(); Host.Frame();
        Assert.True(ScrUITanChuangPanle.Instance.IsUseFHB1Tgl.isOn);                       // 有 1 个复活币: 预选用 1 个
        // A server already in a boss fight refuses the request. Only HUD 353 shows, and the
        // prepare flag stays false.
        服.IgnoreData.IsGoingBoss = true;
        ScrUILeftPanle.Instance.SendGoBossReq(1);
        Assert.True(Host.RunUntil(() => HUD() == Singleton<TextDataManger>.Instance.LocalLanguageDesc(353), 3));
        Assert.False(DF.GoBoos时期_准备阀);
        服.IgnoreData.IsGoingBoss = false;
        Host.Click(路径(ScrUITanChuangPanle.Instance.YesBtn));
        Assert.True(Host.RunUntil(() => DF.GoBoos时期_准备阀, 3));
        // The coin is taken on both sides once the fight starts.
        Assert.False(DF.bpItemDataDic.ContainsKey(500031));
        Assert.Equal(0, 服.PlayerData.ItemCount(500031));
        // Reset so the next refusal comes only from the missing item 500031, giving HUD 427.
        服.IgnoreData.IsGoingBoss = false;
        ScrUILeftPanle.Instance.SendGoBossReq(1);                                         // 没币了
        Assert.True(Host.RunUntil(() => HUD() == Singleton<TextDataManger>.Instance.LocalLanguageDesc(427), 3));
    }

    [Fact]
    public void 塔面板_点场景里的塔_显示该塔属性_等级不够GoBoss锁着()
    {
        进主场景(强塔: false);
        Assert.Null(Host.Find("Canvas/ScrUILeftPanle/GoBoos_Btn"));
        Assert.NotNull(Host.Find("Canvas/ScrUILeftPanle/GoBoos_Btn_不满足"));
        var 右 = ScrUIRightPanle.Instance;
        Assert.Equal(0, GameData.tid);
        // A click on the tower object selects it. Two frames let the right panel refresh.
        Host.Click("ScrTrManageCC/ArrowTower_");                                          // 鼠标点塔: RayManager 选中
        Host.Frame(); Host.Frame();
        Assert.Equal(2, 右.TrID);
        Assert.Equal(2, GameData.tid);
        Assert.Equal(((long)DF.pDt.DataTrAtt[2]).ToString(), 文字("Canvas/ScrUIRightPanle/AtkPoint_Text"));
        Assert.Equal(DF.pDt.DataTrAttRG[2].ToString("F2"), 文字("Canvas/ScrUIRightPanle/AtkRgPoint_Text"));
        Assert.Equal("LV:" + DF.playerData.Lever[2], 文字("Canvas/ScrUIRightPanle/LvVl_Text"));
        // Clicking something that is not a tower keeps the current selection.
        Host.Click("ScrTrManageCC");                                                       // 不是塔: 不换
        Host.Frame(); Host.Frame();
        Assert.Equal(2, 右.TrID);
    }

    [Fact]
    public void 定时奖励_在线奖励_通关钻石_排行金币()
    {
        var id = 进主场景(p => { p.Layer = 25; p.PlayerData.LastRewardTime = DateTime.Now.AddHours(-2); p.PlayerData.IsPullDownLayerDiamond = p.PlayerData.IsPullDownRankGold = false; }, false);
        var 服 = Play.服务器玩家(id);
        Host.Run(1f);
        Host.Click("Canvas/ScrUILeftPanle/awardTimerAward");
        // 10 × 120 minutes × 25 layers = 30000 gold.
        Assert.True(Host.RunUntil(() => DF.playerData.DataGold == 10 * 120 * 25, 3));     // 2 小时 x 25 层
        Assert.Equal(服.PlayerData.Gold, DF.playerData.DataGold);
        // Collecting restarts the timer near zero.
        Assert.True(DF.totalTime < 5);
        Host.Click("Canvas/ScrUILeftPanle/awardLayerAward");
        Assert.True(Host.RunUntil(() => DF.playerData.Diamond == 服.PlayerData.Diamond && DF.IsTakeLayerGift, 3));
        Assert.Null(Host.Find("Canvas/ScrUILeftPanle/awardLayerAward"));
        long 金 = DF.playerData.DataGold;
        Host.Click("Canvas/ScrUILeftPanle/awardJJCAward");
        Assert.True(Host.RunUntil(() => DF.playerData.DataGold > 金 && DF.IsTakeJJCGift, 3));
        Assert.Equal(服.PlayerData.Gold, DF.playerData.DataGold);
    }

    [Fact]
    public void 定时奖励_不足一小时无道具只弹金币_服务器已领过不再加()
    {
        var id = 进主场景(p => { p.Layer = 25; p.PlayerData.IsPullDownLayerDiamond = false; }, false);
        var 服 = Play.服务器玩家(id);
        // Set after login so only the server sees 30 minutes. 10 × 30 × 25 = 7500, shown without
        // items.
        服.PlayerData.LastRewardTime = DateTime.Now.AddMinutes(-30);
        ScrUILeftPanle.Instance.Takesign();
        Assert.True(Host.RunUntil(() => Play.消息框() == Singleton<TextDataManger>.Instance.LocalLanguageDesc(5) + 7500, 3));
        服.PlayerData.IsPullDownLayerDiamond = true;                                       // 别处已领
        long 钻 = DF.playerData.Diamond;
        Host.Click("Canvas/ScrUILeftPanle/awardLayerAward");
        Assert.True(Host.RunUntil(() => DF.IsTakeLayerGift, 3));
        Assert.Equal(钻, DF.playerData.Diamond);
        // The reply carries 0 diamonds, so the client total stays unchanged.
        Assert.StartsWith(Singleton<TextDataManger>.Instance.LocalLanguageDesc(304) + "0", Play.消息框());
    }
}
