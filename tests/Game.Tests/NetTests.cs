using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 网络: 往返, GM 工具, 禁言, 反外挂冻结, 退出
public class NetTests
{
    [Fact]
    public void 登录后游戏服务按上下文找到玩家()
    {
        var id = Play.进主场景();
        Assert.True(NetManager.Instance.IsConnected);
        var task = NetManager.Instance.GameService.TurntableInit().ResponseAsync;
        Assert.True(task.Wait(5000));
        Assert.Equal(Play.服务器玩家(id).PlayerData.TotalScore, task.Result);
    }

    [Fact]
    public void GM工具的调用都由服务器回答()
    {
        Play.开始();
        Play.连服();
        var id = Play.新账号();
        Play.注册(id, "abc12345", "小明");
        Play.服务器玩家(id).PlayerData.AllCostVoucher += 30;             // 这个玩家花过 30 兑换券
        SceneManager.LoadScene("GM");
        Host.Frame();
        var tool = Host.Find("Canvas/SpecialGMTool").GetComponent<SpecialGMTool>();
        Host.Click("Canvas/SpecialGMTool/connectBtn");
        Assert.True(Host.RunUntil(() => tool.hudText.text.Contains("版本号：" + GameServer.GatewayService.Version), 5));
        Host.Click("Canvas/SpecialGMTool/getVersionBtn");
        Assert.True(Host.RunUntil(() => tool.versionInputField.text == GameServer.GatewayService.Version.ToString(), 5));

        var old = Console.Out; var log = new StringWriter();
        Console.SetOut(log);
        bool 答(string 按钮, string 回答) { Host.Click("Canvas/GM/" + 按钮); return Host.RunUntil(() => log.ToString().Contains(回答), 5); }
        bool 激活码() => new GameServer.GameService().GetRedemptionCode("LeCheniOS").ResponseAsync.Result;
        try
        {
            Assert.True(答("SaveAllPlayers", "SaveAllPlayers : " + GameServer.Store.Players.Count));
            Assert.True(答("SaveAllTrades", "SaveAllTrades : "));
            Assert.True(答("SaveServerData", "SaveServerData : "));
            Assert.True(答("GetNationalConsumptionValue", "全民消耗值: " + GameServer.Store.Players.Values.Sum(p => p.PlayerData.AllCostVoucher)));
            Assert.True(答("OpenRedemptionCode", "激活码: True") && 激活码());
            Assert.True(答("CloseRedemptionCode", "激活码: False") && !激活码());
        }
        finally { Console.SetOut(old); }
    }

    [Fact]
    public void 管理员禁言与反外挂冻结()
    {
        var evil = Play.进主场景("坏人");
        var id = Play.进主场景();
        Play.服务器玩家(id).IsAdmin = true;
        GameManager.Instance.OpenMessageBox("禁言", 40, 1, "禁言面板", evil);
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Host.RunUntil(() => Play.服务器玩家(evil).IsForbiddenChat, 5));

        GameManager.Instance.FreezeAC(0.1f);
        Assert.True(Host.RunUntil(() => Play.服务器玩家(id).AccountData.PlayerStatus == ChatApp.Shared.PlayerStatus.Freeze, 5));
        Assert.True(DF.此账号已封号);
        DF.此账号已封号 = false;
    }

    [Fact]
    public void 退出按钮断开服务器并退出()
    {
        Play.进主场景();
        Host.Click("Canvas/ScrUILeftPanle/saveQuiteBtn");
        Assert.True(Host.RunUntil(() => Host.QuitRequested, 5));
        Assert.False(NetManager.Instance.IsConnected);
    }
}
