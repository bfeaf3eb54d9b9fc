/*
 * Xunit tests that drive the dungeon list, the deer-master run and the green-circle tower defense
 * through Host, clicking UI paths, stepping frames and waiting on conditions with RunUntil. They
 * check results in both the client statics on DF and the server-side player records from
 * Play.服务器玩家. The helpers are meant to be used in order: enter a scene with 进绿圈 or 进单机, then 建塔
 * and 下一波 act on XHQManage and XHQEnemyManage, whose singletons exist only once 进了 has succeeded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 副本列表, 鹿大师, 绿圈 (联网与单机)
public class 副本绿圈Tests
{
    /// <summary>
    /// Prefix of the dungeon icon nodes under the cloned list panel; callers append an icon name
    /// such as "xhq(Clone)/SureBtn".
    /// </summary>
    const string 图标 = "Canvas/FubenPanel(Clone)/IconNode/";

    static void 打开副本()
    {
        Host.Click("Canvas/ScrUILeftPanle/FuBenBtn");
        Host.Frame();
    }

    static bool 进了(string scene)
    {
        // The condition needs both the scene name and a live XHQManage singleton, so a scene that
        // loads but has no manager counts as failure; the extra Host.Run(0.5f) always runs, even
        // when the wait failed.
        bool 到了 = Host.RunUntil(() => SceneManager.GetActiveScene().name == scene && XHQManage.Instance, 10);
        Host.Run(0.5f);
        return 到了;
    }

    static string 进绿圈()
    {
        // Keeps the id from Play.进主场景 so callers can read that player's server record afterwards.
        var id = Play.进主场景();
        打开副本();
        Host.Click(图标 + "xhq(Clone)/SureBtn");
        Assert.True(进了("FB_xunhuanquancc"));
        return id;
    }

    static void 进单机()
    {
        Play.开始();
        Host.Toggle("Canvas/NetPanelLocal/agreeXY", true);
        // Both server toggles are switched on, child 0 last.
        var 服务器 = Host.Find("Canvas/NetPanelLocal/togSNode").transform;
        服务器.GetChild(1).GetComponent<Toggle>().isOn = true;
        服务器.GetChild(0).GetComponent<Toggle>().isOn = true;
        Host.Frame();
        Host.Click("Canvas/NetPanelLocal/okBtn");
        Assert.True(进了("FB_xunhuanquanLocal"));
    }

    static int 建塔(string 塔 = null)
    {
        // Returns the change in tower count, so 1 means a tower was built and 0 means the build
        // was refused or no panel opened.
        int n = XHQManage.Instance.towers.Count;
        // Always clicks the first cell path, so a second call hits the already built cell.
        Host.Click("XHQManage/格子__/格子(Clone)");
        Host.Frame();
        // With no 塔 given, no toggle is touched and the panel's current selection is built.
        if (塔 != null) Host.Toggle("Canvas/TownerSelectBuildPanel/toggle_" + 塔, true);
        Host.Click("Canvas/TownerSelectBuildPanel/okBtn");
        Host.Frame();
        return XHQManage.Instance.towers.Count - n;
    }

    static void 下一波()
    {
        // The button is pressed only once spawning has stopped and it is interactable; the
        // recorded boNum must then rise within 2 to prove the click took effect.
        Assert.True(Host.RunUntil(() => !XHQEnemyManage.Instance.正在生产小兵中 && Host.Find("Canvas/XHQDataInfoManger/Boss下一波Btn").GetComponent<Button>().interactable, 10));
        int 波 = XHQEnemyManage.Instance.boNum;
        Host.Click("Canvas/XHQDataInfoManger/Boss下一波Btn");
        Assert.True(Host.RunUntil(() => XHQEnemyManage.Instance.boNum > 波, 2));
    }

    [Fact]
    public void 副本列出四个_鹿大师在主场景刷波并报LuMaterEnd()
    {
        var id = Play.进主场景();
        // Read before the run so the later asserts can expect exactly one use fewer, on both the
        // server and DF.
        int 次数 = Play.服务器玩家(id).BattleData.LuMasterTimes;
        打开副本();
        var 列表 = Host.Find("Canvas/FubenPanel(Clone)/IconNode").transform;
        Assert.Equal(new[] { "muo(Clone)", "cjg(Clone)", "xhq(Clone)", "luMaster(Clone)" }, Enumerable.Range(0, 列表.childCount).Select(i => 列表.GetChild(i).name));

        Host.Click(图标 + "luMaster(Clone)/SureBtn");
        Assert.Equal(2, ScrEnemyManageCC.Instance.当前刷波类型);
        Time.timeScale = 10; // 快进 60 秒的副本
        Assert.True(Host.RunUntil(() => ScrEnemyManageCC.Instance.当前刷波类型 == 0, 20));
        Time.timeScale = 1;
        Assert.Equal(次数 - 1, Play.服务器玩家(id).BattleData.LuMasterTimes);
        Assert.Equal(次数 - 1, DF.LuMasterLeftTimes);
    }

    [Fact]
    public void 绿圈联网_建塔花金币_升级加属性_出波塔打怪()
    {
        进绿圈();
        Assert.Equal(300, DF.goldXhq);
        // Gold goes from 300 to 200, so the first tower of this kind costs 100.
        Assert.Equal(1, 建塔());
        Assert.Equal(200, DF.goldXhq);
        var 塔 = XHQManage.Instance.towers[0];
        Assert.Equal(XHQManage.Instance.Tr__, 塔.transform.parent);

        // 已建的格子不再开建造面板; 同类第二座塔价格翻五倍 (500), 金币不够时确认键不可按; 别类的第一座 100
        Host.Click("XHQManage/格子__/格子(Clone)");
        Host.Frame();
        Assert.Null(Host.Find("Canvas/TownerSelectBuildPanel/okBtn"));
        // The #1 suffix addresses a different cell from the first, which is already built on.
        Host.Click("XHQManage/格子__/格子(Clone)#1");
        Host.Frame();
        // With 200 gold, the 500 price of a second tower of the same kind is out of reach, so the
        // button is disabled and the click below builds nothing.
        Assert.False(Host.Find("Canvas/TownerSelectBuildPanel/okBtn").GetComponent<Button>().interactable);
        Host.Click("Canvas/TownerSelectBuildPanel/okBtn");
        Assert.Single(XHQManage.Instance.towers);
        Assert.Equal(200, DF.goldXhq);
        Host.Toggle("Canvas/TownerSelectBuildPanel/toggle_魔", true);
        Host.Click("Canvas/TownerSelectBuildPanel/okBtn");
        Assert.Equal(2, XHQManage.Instance.towers.Count);
        Assert.Equal(100, DF.goldXhq);

        Host.Click("XHQManage/Tr__/XHQSunTr1(Clone)");
        Host.Frame();
        float 攻击 = 塔.pDtXhq.DataTrAtt;
        Host.Click("Canvas/SampleTownInfoPanel/leverUpBtn");
        // Upgrading from level 1 charges GameData.Get升级需要的金币(1) from the 100 left and raises the
        // level to 2.
        Assert.Equal(100 - GameData.Get升级需要的金币(1), DF.goldXhq);
        Assert.Equal(2, 塔.PlayerDataXhq.Lever);
        Assert.True(塔.pDtXhq.DataTrAtt > 攻击);
        Host.Click("Canvas/SampleTownInfoPanel/QuiteBtn");

        下一波();
        Assert.True(Host.RunUntil(() => XHQEnemyManage.Instance.AllEnemys.Count > 0, 5));
        // A positive atkData shows the tower has dealt damage to the spawned enemies.
        Assert.True(Host.RunUntil(() => 塔.atkData > 0, 10));
    }

    [Fact]
    public void 绿圈联网_怪满结算_下一步报GreenCircleEnd_次数用完看广告加一次()
    {
        var id = 进绿圈();
        int 次数 = Play.服务器玩家(id).BattleData.GreenCircleTimes;
        Host.Toggle("Canvas/XHQDataInfoManger/isShowHarmEffect", false);
        Host.Toggle("Canvas/XHQDataInfoManger/isShow多怪toggle", true);
        Assert.False(DF.XHQ伤害文字阀); // 多怪模式不动伤害文字
        下一波();
        下一波();
        Assert.True(Host.RunUntil(() => Host.Find("GameManager(Clone)/结算界面_nextBtn") != null, 15));
        Host.Click("GameManager(Clone)/结算界面_nextBtn");
        // The server decrements first; the half-second run gives the client time before
        // DF.XHQLeftTimes is checked.
        Assert.True(Host.RunUntil(() => Play.服务器玩家(id).BattleData.GreenCircleTimes == 次数 - 1, 5));
        Host.Run(0.5f);
        Assert.Equal(次数 - 1, DF.XHQLeftTimes);

        Host.Click("Canvas/XHQBackPanel/backBtn");
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel" && GameController.Instance, 15));
        打开副本();
        Host.Click(图标 + "xhq(Clone)/watchADS"); // 广告 -> AdsManager -> PangolinGreenCircle
        // Watching the ad restores the used count on both the client and the server.
        Assert.True(Host.RunUntil(() => DF.XHQLeftTimes == 次数, 3));
        Assert.Equal(次数, Play.服务器玩家(id).BattleData.GreenCircleTimes);
    }

    [Fact]
    public void 绿圈单机_不连服务器_掉落按键或点选进背包()
    {
        进单机();
        Assert.False(NetManager.Instance.IsConnected);
        // Local mode starts with 100 gold, so one 100-gold tower leaves 0.
        Assert.Equal(100, DF.goldXhq);
        Assert.Equal(1, 建塔());
        Assert.Equal(0, DF.goldXhq);

        // Auto pickup is switched off so drop groups stay in DF.dropGroupList until the player
        // chooses.
        Host.Toggle("Canvas/XHQDataInfoManger/isAutoGetDrop", false);
        Host.Click("Canvas/XHQDataInfoManger/xNum");
        Host.Click("Canvas/XHQDataInfoManger/xNum");
        for (int i = 0; i < 4; i++) 下一波();   // 第 5 波掉三组
        Assert.True(Host.RunUntil(() => DF.dropGroupList.Count == 3, 5));
        Assert.True(XHQManage.Instance.towers[0].atkData > 0);

        // Items not yet in the backpack count as 0.
        int 数量(int id) => DF.bpItemDataDicXHQ.TryGetValue(id, out var it) ? it.count : 0;
        // Index 1 of the first group is the item that key 2 should pick: the group is removed,
        // leaving 2, and that item's count rises by one.
        int 选的 = DF.dropGroupList[0][1], 原有 = 数量(选的);
        Host.Key(KeyCode.Alpha2);
        Host.Frame();
        Assert.Equal(2, DF.dropGroupList.Count);
        Assert.Equal(原有 + 1, 数量(选的));

        // After the first pick, the next group moves to index 0, and its drop2 slot holds the item
        // at index 2.
        选的 = DF.dropGroupList[0][2]; 原有 = 数量(选的);
        Host.Click("Canvas/DropSelectPanel/selectTeamNode/team0/drop2/item");
        Assert.Single(DF.dropGroupList);
        Assert.Equal(原有 + 1, 数量(选的));
    }

    [Fact]
    public void 绿圈单机_弓箭塔_箭落到才掉血()
    {
        进单机();
        Assert.Equal(1, 建塔("藏"));
        var 塔 = XHQManage.Instance.towers[0];
        下一波();
        // Children under eff_jian__ are arrows in flight; damage must still be 0 then and only
        // show up within one more second.
        Assert.True(Host.RunUntil(() => Host.Find("eff_jian__").transform.childCount > 0, 10));
        Assert.Equal(0, 塔.atkData); // 箭还在飞
        Assert.True(Host.RunUntil(() => 塔.atkData > 0, 1));
    }
}
