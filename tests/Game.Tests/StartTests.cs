using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 起始场景 Start_ATM_local: 服务器列表, 语言, 注册, 登录, 昵称
public class StartTests
{
    /// <summary>
    /// Each assertion pins one lifecycle hook that Host drives on the game's own scripts: Awake,
    /// Start, a coroutine started in Start, Update and Invoke.
    /// </summary>
    [Fact]
    public void 引擎替身跑游戏脚本的Awake_Start_Update_Invoke和协程()
    {
        Play.开始();
        Assert.NotNull(NetPanelLocal.instance);                                  // Awake
        Assert.NotNull(GameObject.Find("GameManager(Clone)"));                   // Start 里 Instantiate
        Assert.Contains("本地服务器", DF.webStr);                                // Start 里的协程 GetRequest
        var ok = Host.Find("Canvas/NetPanelLocal/okBtn").GetComponent<Button>();
        Assert.False(ok.interactable);
        // okBtn stays disabled until agreeXY is on. Its interactable flag is only refreshed in
        // Update, so a frame must pass before the check.
        Host.Toggle("Canvas/NetPanelLocal/agreeXY", true);
        Host.Frame();
        Assert.True(ok.interactable);                                            // Update
        GameManager.Instance.ShowHUD("提示");
        Host.Run(0.5f);
        var hud = Host.Find("GameManager(Clone)/hudNode").transform.GetChild(0).gameObject;
        Assert.Equal("提示", hud.GetComponentInChildren<HudComponent>().text.text);
        // About 2.7 seconds have passed since ShowHUD. Unity's bool conversion is false for a
        // destroyed object, so Assert.False passes only once the HUD is gone.
        Host.Run(2.2f);
        Assert.False(hud);                                                       // HudComponent 的 Invoke 销毁了它
    }

    [Fact]
    public void 服务器列表_版本校验_不符弹框()
    {
        Play.开始();
        Assert.Equal(2, Host.Find("Canvas/NetPanelLocal/togSNode").transform.childCount);
        // Lowering the client version makes the check after connecting fail. The server's version
        // is still read into NetVersoin.
        DF.GameVersoin = 82;
        Play.连服();
        Assert.True(Host.RunUntil(() => Play.消息框()?.StartsWith("325") == true, 5));
        Assert.Equal(83, DF.NetVersoin);
    }
}

public class 账号Tests
{
    [Fact]
    public void 切换语言写入PlayerPrefs并刷新各处文字()
    {
        Play.开始();
        Host.Select("Canvas/LanguageSelect", 1);
        Host.Frame();
        Assert.Equal(1, DF.language);
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        Assert.Equal(12, ChatText.instance.zongheBtnText.fontSize);
        Assert.Same(ChatText.instance.eenglishChat, ChatText.instance.chat.sprite);
        (string, string, string, string) 文字() => (LoginUIText.instance.logunBtn.text, NetPanelLocal.instance.titleText.text, GameMangerText.instance.loadingText.text, ChatText.instance.sendBtnText.text);
        var 英文 = ("Log In", "Announcement", "Loading...", "Send");
        Assert.Equal(英文, 文字());
        // Index 2 has no branch, so the language, PlayerPrefs and every text keep their English
        // values.
        Host.Select("Canvas/LanguageSelect", 2);                              // 代码里没有这一项: 什么都不变
        Assert.Equal((1, 英文), (DF.language, 文字()));
        Host.Select("Canvas/LanguageSelect", 0);
        // Switching back must also restore the Chinese font size, not just the strings.
        Assert.Equal(36, ChatText.instance.zongheBtnText.fontSize);
        Assert.Equal(("登录", "活动公告", "加载中...", "发送"), 文字());
    }

    [Fact]
    public void 注册_坏字段和已占用账号被拒()
    {
        Play.开始();
        Play.连服();
        Play.注册("1bad", "abc12345", "小明");
        Assert.Contains("95", Play.消息框());                  // 账号格式不对, 没发给服务器
        // A fresh id per test keeps registrations from colliding with other tests on the same
        // server.
        var id = Play.新账号();
        Play.注册(id, "abc12345", "小明");
        Assert.Equal("107", Play.消息框());                    // 注册成功
        Assert.Equal("小明", Play.服务器玩家(id).Nickname);
        // A second registration with a taken id must leave the first nickname untouched.
        Play.注册(id, "abc12345", "小红");
        Assert.Equal("319", Play.消息框());                    // 账号已被占用
        Assert.Equal("小明", Play.服务器玩家(id).Nickname);
    }

    [Fact]
    public void 登录_密码错误被拒_冻结提示_正确进入主场景()
    {
        Play.开始();
        Play.连服();
        var id = Play.新账号();
        Play.注册(id, "abc12345", "小明");
        Play.登录(id, "abc99999");
        Assert.True(Host.RunUntil(() => Play.消息框() == "294", 5));
        // The status is changed directly on the server-side object between logins. No client
        // action is needed for the freeze to apply.
        Play.服务器玩家(id).AccountData.PlayerStatus = ChatApp.Shared.PlayerStatus.Freeze;
        Play.登录(id, "abc12345");
        Assert.True(Host.RunUntil(() => Play.消息框()?.StartsWith("297" + id + "299") == true, 5));
        Play.服务器玩家(id).AccountData.PlayerStatus = ChatApp.Shared.PlayerStatus.Normal;
        // The guide flag is cleared before the login that is expected to reach GameMainPanel.
        Play.服务器玩家(id).PlayerData.IsNeedGuide = false;
        Play.登录(id, "abc12345");
        Assert.True(Host.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameMainPanel" && GameController.Instance, 15));
        Assert.Equal(id, DF.playerData.UserID);
        Assert.Equal("小明", DF.playerData.Name);
    }

    [Fact]
    public void 平台登录_新玩家起昵称_再次登录直接进入()
    {
        var uid = Play.新账号();
        // Environment variables are process-wide. The old value is restored in finally, and
        // setting null removes the variable, so later tests start without it.
        var 原值 = System.Environment.GetEnvironmentVariable("TALLETIA_USER");
        System.Environment.SetEnvironmentVariable("TALLETIA_USER", uid);
        try
        {
            Play.开始();
            Play.连服();                                                          // 版本校验后 SDK 登录, 不经账号面板
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel", 15));
            var p = Play.服务器玩家(uid);
            Assert.Equal("", p.Nickname);                                         // 首次登录建号, 昵称空着
            p.PlayerData.IsNeedGuide = false;
            foreach (var i in new[] { 1, 3 }) p.TowersData[i].RoundTalent = 1000; // 射程够, 第一波很快打完
            // Second login with the same uid. Now the account exists but its nickname is empty.
            Play.开始();
            Play.连服();
            Assert.True(Host.RunUntil(() => Host.Find("Canvas/NickNamePanel(Clone)") != null, 40)); // 一波结束时检查昵称
            // The panel may appear mid-frame. One more frame lets it finish setting up before ok
            // is clicked.
            Host.Frame();
            Host.Click("Canvas/NickNamePanel(Clone)/ok");                         // 空名字被拒
            Host.Frame();
            Assert.Equal("890", 商店Play.HUD());
            Host.Type("Canvas/NickNamePanel(Clone)/field", "大侠");
            Host.Click("Canvas/NickNamePanel(Clone)/ok");
            Assert.True(Host.RunUntil(() => DF.playerData.Name == "大侠", 5));
            Assert.Equal("大侠", p.Nickname);
            // Unity destroys objects at the end of a frame, so the panel is only gone after this
            // frame.
            Host.Frame();
            Assert.Null(Host.Find("Canvas/NickNamePanel(Clone)"));
            // Third login with a nickname set must skip the nickname panel.
            Play.开始();
            Play.连服();
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel" && GameController.Instance, 15));
            Assert.Equal("大侠", DF.playerData.Name);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("TALLETIA_USER", 原值);
        }
    }
}
