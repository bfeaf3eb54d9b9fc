// 游戏服务器替身的聊天 Hub: 加入的连接互相收发聊天与广播
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using ChatApp.Shared;

namespace GameServer
{
    public class ChatHub : IChatHub, IDisposable
    {
        static readonly ConcurrentDictionary<ChatHub, bool> 房间 = new ConcurrentDictionary<ChatHub, bool>();
        static readonly string[] 塔名 = { "爆射塔", "魔法塔", "半藏塔", "排炮塔" };
        readonly IChatHubReceiver receiver;
        Player player;

        public ChatHub(IChatHubReceiver receiver) { this.receiver = receiver; }

        public Task JoinAsync(string username)
        {
            Store.Players.TryGetValue(username ?? string.Empty, out player);
            房间[this] = true;
            foreach (var hub in 房间.Keys) hub.receiver.OnJoin(username);
            return Task.CompletedTask;
        }

        public Task LeaveAsync()
        {
            Dispose();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            if (房间.TryRemove(this, out _))
                foreach (var hub in 房间.Keys) hub.receiver.OnLeave(player?.Username);
        }

        // 1 成功, -1 未登陆或被禁言, -2 没有喇叭 (先用绑定的); type 4 为展示塔 (消息里的塔名), 用小喇叭
        public Task<int> SendMessageAsync(string message, int type)
        {
            if (player == null || player.IsForbiddenChat) return Task.FromResult(-1);
            int 喇叭 = type == 2 ? 500072 : type == 3 ? 500073 : 500071;
            if (player.PlayerData.ItemCount(喇叭 + 5) > 0) 喇叭 += 5;
            if (player.PlayerData.ItemCount(喇叭) <= 0) return Task.FromResult(-2);
            player.PlayerData.DicHandling(喇叭, -1);
            var response = new MessageResponse { Type = type, Nickname = player.Nickname, Message = message, VipLevel = player.VipLevel };
            if (type == 4) response.TowerCase = 塔(Math.Max(0, Array.FindIndex(塔名, message.Contains)));
            foreach (var hub in 房间.Keys) hub.receiver.OnSendMessage(response);
            return Task.FromResult(1);
        }

        public Task SendBroadcast(int type, int sub)
        {
            var response = new BroadcastResponse { Type = type, Sub = sub, Nickname = player?.Nickname };
            foreach (var hub in 房间.Keys) hub.receiver.OnBroadcast(response);
            return Task.CompletedTask;
        }

        // 全服喊话 (type 3), 除了自己
        public Task SendMessageExceptSelfAsync(string message)
        {
            var response = new MessageResponse { Type = 3, Nickname = player?.Nickname, Message = message, VipLevel = player?.VipLevel ?? 0 };
            foreach (var hub in 房间.Keys)
                if (hub != this) hub.receiver.OnSendMessage(response);
            return Task.CompletedTask;
        }

        TowerCase 塔(int type)
        {
            var t = player.TowersData[type];
            return new TowerCase
            {
                Type = type, HpTalent = t.HpTalent, MaxHpTalent = t.MaxHpTalent, AtkTalent = t.AtkTalent, MaxAtkTalent = t.MaxAtkTalent,
                SpeedTalent = t.SpeedTalent, MaxSpeedTalent = t.MaxSpeedTalent, RoundTalent = t.RoundTalent, MaxRoundTalent = t.MaxRoundTalent,
                SlotNum = t.SlotNum, PeachHeart = t.PeachHeart, Variation = t.Variation
            };
        }
    }
}
