// 游戏服务器替身的内存数据: 全部玩家, 以及由请求头 contextid 认出的当前玩家
using System.Collections.Concurrent;
using ChatApp.Shared;
using MagicOnion.Server;

namespace GameServer
{
    public static class Store
    {
        public static readonly ConcurrentDictionary<string, Player> Players = new ConcurrentDictionary<string, Player>(); // by Username

        // 登陆时记下 contextId -> Username
        internal static readonly ConcurrentDictionary<string, string> Contexts = new ConcurrentDictionary<string, string>();

        public static Player Current
        {
            get
            {
                var id = ServiceContext.Current?.RequestHeaders.GetValue("contextid");
                return id != null && Contexts.TryGetValue(id, out var name) && Players.TryGetValue(name, out var player) ? player : null;
            }
        }
    }
}
