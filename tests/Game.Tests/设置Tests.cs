/*
 * Tests SetPanel. Clicks and toggles must be written to PlayerPrefs and read back after the scene
 * reloads and after a fresh start. The tests also check that disabling sound effects stops
 * PlayAudioEffect. Redemption codes are checked by sending a short code, a Boss reward code twice
 * and an unknown code, then comparing diamonds on both sides.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 设置 (#16): SetPanel 的开关写入 PlayerPrefs, 换场景后读回; 兑换码
public class 设置Tests
{
    const string 面板 = "Canvas/SetPanel(Clone)/";

    static void 打开设置()
    {
        Host.Click("Canvas/ScrUILeftPanle/SheZhi_Btn");
        Host.Frame();
    }

    static string 提示() => GameManager.Instance.hudNode.GetComponentsInChildren<HudComponent>().LastOrDefault()?.Str;

    [Fact]
    public void 设置写入PlayerPrefs_重进场景和重开游戏后读回()
    {
        Play.进主场景();
        打开设置();
        Host.Click(面板 + "musicBtn");
        Host.Click(面板 + "liuhaiBtn");
        Host.Find(面板 + "volume").GetComponent<Slider>().value = 0.3f;
        Host.Toggle(面板 + "detail_harmWord", true);
        Host.Toggle(面板 + "qualityImages/hightQuality", true);
        Host.Toggle(面板 + "enemyNumLv/low", true);                    // 先问 "同屏小兵数量", 确定后重进场景
        // Before confirming, Eff_小兵数量 still holds 3.
        Assert.Equal(3, DF.Eff_小兵数量);
        Host.Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("EnemyNumLevel"));
        // These fields are set opposite to the saved values, so the asserts below pass only if the
        // reloaded scene reads them from PlayerPrefs.
        DF.Eff_伤害文字_阀 = false; DF.刘海偏移开关 = true; DF.Eff_小兵数量 = 3;
        var 旧 = QualityAndChartletManger.Instance;
        // The reload is detected by a new QualityAndChartletManger instance together with a live
        // GameController.
        Assert.True(Host.RunUntil(() => QualityAndChartletManger.Instance != 旧 && GameController.Instance, 15));
        Assert.Equal(QualityLayer.hight, QualityAndChartletManger.Instance.chartletQuality);
        Assert.True(DF.Eff_伤害文字_阀);
        Assert.False(DF.刘海偏移开关);
        Assert.Equal(1, DF.Eff_小兵数量);

        // A fresh AudioManager must reflect the clicks above. Music was turned off, giving
        // bgToggle 0. Volume is 0.3, and effects were never clicked, so they stay at 1.
        Host.Reset();                                                     // 重开游戏: 新的 AudioManager 读回
        SceneManager.LoadScene("Start_ATM_local");
        Host.Frame();
        Assert.Equal(0, AudioManager.Instance.bgToggle);
        Assert.Equal(0.3f, AudioManager.Instance.volume);
        Assert.Equal(1, AudioManager.Instance.soundEffectToggle);
    }

    [Fact]
    public void 关掉音效后不再播放()
    {
        Play.进主场景();
        AudioManager.Instance.PlayAudioEffect("升级音效");
        Assert.Contains("升级音效", Host.Played);
        打开设置();
        // One click on soundBtn stores 0 under soundEffectToggle and clears HZ_音效开关.
        Host.Click(面板 + "soundBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("soundEffectToggle"));
        Assert.False(DF.HZ_音效开关);
        AudioManager.Instance.PlayAudioEffect("受击");
        Assert.DoesNotContain("受击", Host.Played);
    }

    [Fact]
    public void 兑换码_Boss奖励的码只能领一次_短码和未知码被拒()
    {
        var id = Play.进主场景();
        var p = Play.服务器玩家(id);
        // Layer 9 with IsGoingBoss set makes BossEnd, called straight on the service, return a
        // code.
        p.Layer = 9;
        p.IgnoreData.IsGoingBoss = true;
        var 码 = Task.Run(async () => (await NetManager.Instance.GameService.BossEnd()).CodeStr).Result;   // 第 10 层 Boss 胜利给的码
        // Both diamond counts are taken before redeeming, so the one accepted code can be checked
        // as +100.
        long 魔石 = DF.playerData.Diamond, 服务器魔石 = p.PlayerData.Diamond;
        打开设置();
        Host.Click(面板 + "cashgiftBtn");
        Host.Frame();
        const string 框 = "Canvas/InputMessageBox(Clone)/";
        Host.Type(框 + "InputField", "AB12");
        Host.Click(框 + "okBtn");
        Assert.Equal("2", 提示());                                        // 不足 6 位, 没发给服务器
        // The first use of the code yields "389" and a repeat yields "4". An unknown
        // eight-character code yields "3".
        foreach (var (code, 结果) in new[] { (码, "389"), (码, "4"), ("ZZZZZZZZ", "3") })
        {
            Host.Type(框 + "InputField", code);
            Host.Click(框 + "okBtn");
            Assert.True(Host.RunUntil(() => 提示() == 结果, 5), 结果);
        }
        // Only one submission added diamonds, 100 each on client and server.
        Assert.Equal(魔石 + 100, DF.playerData.Diamond);
        Assert.Equal(服务器魔石 + 100, p.PlayerData.Diamond);
    }
}
