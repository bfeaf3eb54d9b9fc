using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 测试的宿主: 服务器替身只起一次, 每个测试从空场景开始
public static class Play
{
    static GameServer.Server server;
    static int 账号计数;

    public static void 开始()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
        Environment.SetEnvironmentVariable("UNITY_PREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json"));
        if (server == null) server = GameServer.Server.Start();
        var net = NetManager.Instance;
        if (net.IsConnected) System.Threading.Tasks.Task.Run(() => net.DisconnectAsync()).Wait(5000);
        PlayerPrefs.DeleteAll();
        Host.Reset();
        DF.webStr = "";
        SceneManager.LoadScene("Start_ATM_local");
        Assert.True(Host.RunUntil(() => DF.webStr != "", 5)); // 公告到了, Langue 重选过服务器

    }

    public static string 新账号() => "tester" + Environment.ProcessId % 1000 + "x" + ++账号计数;

    public static string 消息框() => (Host.Find("GameManager(Clone)/noticeboard/noticeboardText_big") ?? Host.Find("GameManager(Clone)/noticeboard/noticeboardText_smo"))?.GetComponent<UnityEngine.UI.Text>().text;

    // 选服务器, 连上并校验版本
    public static void 连服()
    {
        Host.Toggle("Canvas/NetPanelLocal/agreeXY", true);
        Host.Frame();
        Host.Click("Canvas/NetPanelLocal/okBtn");
        Assert.True(Host.RunUntil(() => DF.NetVersoin != 0, 5));
    }

    public static void 注册(string id, string pwd, string name)
    {
        Host.Click("Canvas/LoginPanel/RegisterBtn");
        Host.Type("Canvas/LoginPanel/register_userID", id);
        Host.Type("Canvas/LoginPanel/register_password", pwd);
        Host.Type("Canvas/LoginPanel/register_userName", name);
        Host.Click("Canvas/LoginPanel/okNameBtn");
        Host.Run(1f);
    }

    public static void 登录(string id, string pwd)
    {
        Host.Type("Canvas/LoginPanel/login_userID", id);
        Host.Type("Canvas/LoginPanel/login_password", pwd);
        Host.Click("Canvas/LoginPanel/SignInBtn");
    }

    public static ChatApp.Shared.Player 服务器玩家(string id) => GameServer.Store.Players[id];

    // 从头到主场景: 新账号注册, 登录前在服务器上安排玩家, 登录; 默认跳过新手引导 (服务器上记为已引导)
    public static string 进主场景(string name = "小明", bool 新手引导 = false, Action<ChatApp.Shared.Player> 安排 = null)
    {
        开始();
        连服();
        var id = 新账号();
        注册(id, "abc12345", name);
        服务器玩家(id).PlayerData.IsNeedGuide = 新手引导;
        安排?.Invoke(服务器玩家(id));
        登录(id, "abc12345");
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel" && GameController.Instance, 15));
        Host.Run(1f);
        return id;
    }
}
