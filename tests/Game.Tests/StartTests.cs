using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 起始场景 Start_ATM_local: 服务器列表, 语言, 注册, 登录, 昵称
public class StartTests
{
    [Fact]
    public void 引擎替身跑游戏脚本的Awake_Start_Update_Invoke和协程()
    {
        Play.开始();
        Assert.NotNull(NetPanelLocal.instance);                                  // Awake
        Assert.NotNull(GameObject.Find("GameManager(Clone)"));                   // Start 里 Instantiate
        Assert.Contains("本地服务器", DF.webStr);                                // Start 里的协程 GetRequest
        var ok = Host.Find("Canvas/NetPanelLocal/okBtn").GetComponent<Button>();
        Assert.False(ok.interactable);
        Host.Toggle("Canvas/NetPanelLocal/agreeXY", true);
        Host.Frame();
        Assert.True(ok.interactable);                                            // Update
    }

    [Fact]
    public void 服务器列表_版本校验_不符弹框()
    {
        Play.开始();
        Assert.Equal(2, Host.Find("Canvas/NetPanelLocal/togSNode").transform.childCount);
        DF.GameVersoin = 82;
        Play.连服();
        Assert.True(Host.RunUntil(() => Play.消息框()?.Contains("游戏更新了") == true, 5));
        Assert.Equal(83, DF.NetVersoin);
    }
}
