using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 网络: 往返, GM 工具, 禁言, 反外挂冻结, 退出
public class NetTests
{
    static string 日志(Action a)
    {
        var old = Console.Out; var log = new StringWriter();
        Console.SetOut(log);
        try { a(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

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
        var log = 日志(() =>
        {
            var gm = new GameObject("GM").AddComponent<GM>();
            Host.Frame();
            gm.SaveAllPlayers(); gm.SaveAllTrades(); gm.SaveServerData(); gm.GetNationalConsumptionValue(); gm.OpenRedemptionCode();
            Host.Run(1f);
        });
        Assert.Contains("SaveAllPlayers : " + GameServer.Store.Players.Count, log);
        Assert.Contains("SaveAllTrades : 1", log);
        Assert.Contains("全民消耗值:", log);
        Assert.Contains("激活码: True", log);

        var tool = new GameObject("SpecialGMTool").AddComponent<SpecialGMTool>();
        Host.Frame();
        Host.Click("SpecialGMTool/connectBtn");
        Assert.True(Host.RunUntil(() => tool.hudText.text.Contains("83"), 5));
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
