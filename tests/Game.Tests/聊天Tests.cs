/*
 * Runs a second chat client beside the game. 对方 registers another account holding nine of item
 * 500071, connects to the chat hub on a worker thread and queues every message it receives. The
 * game client sends through ChatPanel, which needs one 500071 per message. The tests check the
 * server inventory, what the other client received and what the chat lists show, including
 * broadcasts and the server-wide announcement button.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using ChatApp.Shared;
using Grpc.Core;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// 聊天与广播 (#8): ChatPanel 发送要喇叭, 收别的玩家的聊天和广播
public class 聊天Tests
{
    const string 面板 = "GameManager(Clone)/ChatPanel/";

    // 第二个客户端: 另一个玩家直接连聊天 Hub, 收到的都记下
    class 对方 : IChatHubReceiver
    {
        public IChatHub Hub;
        public Player Player;
        public readonly ConcurrentQueue<MessageResponse> 收到 = new ConcurrentQueue<MessageResponse>();
        public 对方(string 昵称)
        {
            var id = Play.新账号();
            GameServer.Store.Players[id] = Player = new Player(id, "abc12345", 昵称, "TapTap");
            GameServer.Store.Players[id].PlayerData.DicHandling(500071, 9);
            Task.Run(() =>                                                  // 不带引擎主线程的同步上下文
            {
                Hub = StreamingHubClient.Connect<IChatHub, IChatHubReceiver>(new Channel("127.0.0.1", 6666, ChannelCredentials.Insecure), this);
                // Wait blocks until the join completes, so the hub is ready before the constructor
                // returns.
                return Hub.JoinAsync(id);
            }).Wait();
        }
        public void OnJoin(string userName) { }
        public void OnLeave(string userName) { }
        public void OnSendMessage(MessageResponse m) => 收到.Enqueue(m);
        public void OnBroadcast(BroadcastResponse b) { }
    }

    /// <summary>
    /// Returns null when the cell is absent so RunUntil can poll for rows that have not appeared
    /// yet.
    /// </summary>
    static string 行(string 路径) => Host.Find(面板 + 路径 + "/text")?.GetComponent<Text>().text;

    static string 提示() => GameManager.Instance.hudNode.GetComponentsInChildren<HudComponent>().LastOrDefault()?.Str;

    // 没有喇叭发不出; 在活动中心买一个小喇叭再发, 对方收到, 进聊天面板; 喇叭用完又发不出
    [Fact]
    public void 活动中心买小喇叭发言_对方收到_用完再发被拒()
    {
        var d = Play.服务器玩家(Play.进主场景()).PlayerData;
        var 红 = new 对方("小红");
        Host.Type(面板 + "inputField", "大家好");
        Host.Click(面板 + "sendBtn");
        Host.Run(1f);
        // Without the item the send is refused, the error sound plays and the typed text stays in
        // the field for a retry.
        Assert.Equal("401", 提示());
        Assert.Contains("提示_异常提示时_背包不足道具不足等", Host.Played);
        Assert.Equal("大家好", Host.Find(面板 + "inputField").GetComponent<InputField>().text);

        活动Play.买一件(500071);
        // The purchase leaves 1950 diamonds and exactly one 500071 on the server.
        Assert.Equal((1950L, 1), (d.Diamond, d.ItemCount(500071)));
        活动Play.打开选中(500071);
        Assert.Equal("466 : 98 / 99", Host.Find(活动Play.详情 + "stockNum").GetComponent<Text>().text);   // 服务器上少了一件
        Host.Click(面板 + "sendBtn");
        Assert.True(Host.RunUntil(() => 红.收到.Any(m => m.Message == "大家好" && m.Nickname == "小明" && m.Type == 1), 5));
        Assert.True(Host.RunUntil(() => 行("loopScrollRect/InterChatCell(Clone)") == "小明：大家好", 2));       // 自己的话进了列表
        // Sending consumed the only 500071 on both client and server.
        Assert.False(DF.bpItemDataDic.ContainsKey(500071));
        Assert.Equal(0, d.ItemCount(500071));
        Assert.True(Host.RunUntil(() => 提示() == "聊天发送成功", 2));
        var 发送 = Host.Find(面板 + "sendBtn").GetComponent<Button>();
        Assert.False(发送.interactable);   // 12 秒冷却

        // Each send from the other client returns 1. Type 4 carries a tower, so its cell shows
        // tower data and opens the mini info when clicked.
        Assert.Equal(1, 红.Hub.SendMessageAsync("你好", 1).Result);
        Assert.Equal(1, 红.Hub.SendMessageAsync("点击发送魔法塔", 4).Result);                          // 小红晒她的魔法塔
        Assert.True(Host.RunUntil(() => 行("outerLoopScrollRect/OuterChatCell(Clone)#2") != null, 5));
        Host.Frame();
        Assert.Equal("小红：你好", 行("loopScrollRect/InterChatCell(Clone)#1"));
        // The third outer cell mirrors the third inner cell.
        Assert.Equal(行("loopScrollRect/InterChatCell(Clone)#2"), 行("outerLoopScrollRect/OuterChatCell(Clone)#2"));
        Assert.StartsWith("小红：879", 行("loopScrollRect/InterChatCell(Clone)#2"));
        Host.Click(面板 + "loopScrollRect/InterChatCell(Clone)#1");                                   // 普通消息点了不开
        Assert.Null(Host.Find(面板 + "towerMiniInfo"));
        Host.Click(面板 + "loopScrollRect/InterChatCell(Clone)#2");
        var 塔 = 红.Player.TowersData[1];
        // HP shows the current and maximum talent values multiplied by 1000, each with one decimal
        // place.
        Assert.Equal((塔.HpTalent * 1000).ToString("F1") + " / " + (塔.MaxHpTalent * 1000).ToString("F1"), ChatPanel.Instance.towerMiniInfo.hpAp.text);
        Host.Click(面板 + "towerMiniInfo/closeBtn");
        Assert.Null(Host.Find(面板 + "towerMiniInfo"));

        // Twenty times speed clears the 12-second cooldown within the 2-second wait, then normal
        // speed is restored.
        Time.timeScale = 20;                                                                        // 快进冷却
        Assert.True(Host.RunUntil(() => 发送.interactable, 2));
        Time.timeScale = 1;
        Host.Type(面板 + "inputField", "再说一句");
        Host.Click(面板 + "sendBtn");
        Host.Run(1f);
        // With no item left the second send is refused and never reaches the other client.
        Assert.Equal("401", 提示());
        Assert.DoesNotContain(红.收到, m => m.Message == "再说一句");
    }

    [Fact]
    public void 广播进系统消息和跑马灯_全服喊话按钮发给别人()
    {
        Play.进主场景();
        var 红 = new 对方("小红");
        // A broadcast lands in the system list, is mirrored in the outer list and is shown on the
        // scrolling banner.
        红.Hub.SendBroadcast(2, 3000).Wait();                              // 大转盘得分
        Assert.True(Host.RunUntil(() => 行("systemLoopScrollRect/SystemChatCell(Clone)") != null, 5));
        Assert.Contains("小红", 行("systemLoopScrollRect/SystemChatCell(Clone)"));
        Assert.Equal(行("systemLoopScrollRect/SystemChatCell(Clone)"), 行("outerLoopScrollRect/OuterChatCell(Clone)"));
        Host.Frame();
        Assert.True(ChatPanel.Instance.broadcastPanel.activeSelf);
        Assert.Contains("小红", ChatPanel.Instance.txtRectTransform.GetComponent<UnityEngine.UI.Text>().text);

        GameManager.Instance.全服广播公告Text.text = "开服啦";
        Host.Click("GameManager(Clone)/全服广播公告Btn");
        // The announcement button sends the text to others as a type 3 message from this player.
        Assert.True(Host.RunUntil(() => 红.收到.Any(m => m.Type == 3 && m.Nickname == "小明" && m.Message.Contains("开服啦")), 5));
    }
}
