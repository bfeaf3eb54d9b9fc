/*
 * Drives the score-wheel scene and checks server and client totals after betting, spinning and
 * exchanging. 进心魔之路 sets the server score, then makes the MoBtn entry appear by raising VipLv only
 * while the button group is collapsed and expanded again. It then waits until the wheel's 总分池
 * equals the seeded score, so every test starts from a known pool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class 心魔之路Tests
{
    const string 转盘 = "Canvas/ScrBigZhuanPan/";
    const string 押X5 = 转盘 + "yaZhu_/ItemJf(Clone)/JiazhuBtn"; // 第 0 个押注格 (X5)
    const string 押X15 = 转盘 + "yaZhu_/ItemJf(Clone)#3/JiazhuBtn"; // 第 3 个押注格 (X15)

    // MoBtn 只对 VIP 999 显示 (收起再展开按钮组时定); 服务器上给积分, 从主场景点 MoBtn 进转盘
    static string 进心魔之路(int 积分)
    {
        var id = Play.进主场景();
        Play.服务器玩家(id).PlayerData.TotalScore = 积分;
        DF.VipLv = 999;
        Host.Click("Canvas/ScrUILeftPanle/CloseFuBenPanelBtn");
        Host.Frame();
        Host.Click("Canvas/ScrUILeftPanle/ButtonGroupBtn");
        // VipLv goes back to 0 right after the group is re-expanded, so the raised level only
        // decides the button's visibility.
        DF.VipLv = 0;
        Host.Click("Canvas/ScrUILeftPanle/MoBtn");
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "心魔之路" && ScrBigZhuanPan.Instance && ScrBigZhuanPan.Instance.总分池 == 积分, 10));
        return id;
    }

    [Fact]
    public void 押注开转_按服务器选中的格子结算总分()
    {
        var id = 进心魔之路(10);
        var 盘 = ScrBigZhuanPan.Instance;
        Host.Click(押X15);
        Host.Click(押X15);
        // Each bet costs one point: 10 − 2 = 8.
        Assert.Equal(8, 盘.总分池);
        Host.Click(转盘 + "GoBtn");
        Assert.True(Host.RunUntil(() => 盘.GoBtn.interactable, 60));
        int 格 = 盘.TuList.FindIndex(t => t.强制不消失选中阀); // 转盘停下亮着的格子
        Assert.InRange(格, 0, 29);
        // Only cells 12 and 11 pay for the third bet slot: 15 × 2 = 30 or 2 × 2 = 4 for two bets,
        // and any other cell pays 0. For example, stopping on cell 12 leaves 8 + 30 = 38.
        int 中 = 格 == 12 ? 15 * 2 : 格 == 11 ? 2 * 2 : 0;                     // 押第 3 格的两个格子
        Assert.Equal(中, 盘.得分池);
        Assert.Equal(10 - 2 + 中, Play.服务器玩家(id).PlayerData.TotalScore);
        Assert.Equal(10 - 2 + 中, DF.playerData.TotalScore);
        Assert.Equal("2", 盘.yaZhuList[3].购买数量Text.text);
    }

    [Fact]
    public void 超过总分的注不押()
    {
        进心魔之路(1);
        var 押格 = ScrBigZhuanPan.Instance.yaZhuList[0];
        Host.Click(押X5);
        Host.Click(押X5);
        // With a single point the first bet goes through and the second is refused, so the bet
        // count is 1 and the pool and label show 0.
        Assert.Equal((1, 0, "0"), (押格.当前住数, ScrBigZhuanPan.Instance.总分池, Host.Find(转盘 + "总分").GetComponent<UnityEngine.UI.Text>().text));
    }

    [Fact]
    public void 积分兑换魔石并回主场景()
    {
        var id = 进心魔之路(7);
        long 魔石 = Play.服务器玩家(id).PlayerData.Diamond;
        Host.Click(转盘 + "exitSceneBtn");
        Host.Click(转盘 + "changeAndExitBtn");
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel" && GameController.Instance, 15));
        // Seven points exchange for 7000 diamonds, and the score drops to 0 on both sides.
        Assert.Equal(魔石 + 7000, Play.服务器玩家(id).PlayerData.Diamond);
        Assert.Equal((魔石 + 7000, 0), (DF.playerData.Diamond, DF.playerData.TotalScore));
        Assert.Equal(0, Play.服务器玩家(id).PlayerData.TotalScore);
    }
}
