// 游戏服务器替身的网关: 注册/登陆 (内存账号), 版本, 公告, 心跳; TalleTia (SDK) 登陆: 验签, 首次登陆建号
using System;
using ChatApp.Shared;
using MagicOnion;

namespace GameServer
{
    public class GatewayService : IGatewayService
    {
        public const int Version = 83; // 客户端 DF.GameVersoin
        public const string Notice = "欢迎来到本地服务器!\n注册账号即可开始游戏。";

        public UnaryResult<int> GetVersion() => UnaryResult.FromResult(Version);

        public UnaryResult<string> GetNotice() => UnaryResult.FromResult(Notice);

        public UnaryResult<bool> HeartBeat() => UnaryResult.FromResult(true);

        // 1 成功, -1 账号已存在
        public UnaryResult<int> RegisterAsync(string username, string password, string nickname, string platform)
            => UnaryResult.FromResult(Store.Players.TryAdd(username, new Player(username, password, nickname, platform)) ? 1 : -1);

        // 1 成功, -1 账号不存在, -2 密码错误, -3 账号冻结
        public UnaryResult<LoginResponse> LoginAsync(string username, string password, string contextId)
        {
            var response = new LoginResponse();
            if (!Store.Players.TryGetValue(username, out var player)) response.Result = -1;
            else if (player.AccountData.Password != password) response.Result = -2;
            else if (player.AccountData.PlayerStatus == PlayerStatus.Freeze) response.Result = -3;
            else
            {
                Store.Contexts[contextId] = username;
                response.Result = 1;
                response.Player = player;
            }
            return UnaryResult.FromResult(response);
        }

        // 签名对且时间戳在 5 分钟内才通过
        public UnaryResult<bool> TalleTiaVerify(string userId, string timestamp, string sign)
            => UnaryResult.FromResult(sign == TalletiaSDKManger.Sign(userId, timestamp) && long.TryParse(timestamp, out var t)
                && Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - t) < 300);

        // 首次登陆建号 (昵称空着, 进游戏后 NickNamePanel 起名), 之后载入; 1 成功, -3 账号冻结
        public UnaryResult<LoginResponse> TalleTiaLoginRegisterAsync(string userId, string contextId)
        {
            var response = new LoginResponse { Player = Store.Players.GetOrAdd(userId, id => new Player(id, string.Empty, string.Empty, "TalleTia")) };
            if (response.Player.AccountData.PlayerStatus == PlayerStatus.Freeze) response.Result = -3;
            else
            {
                Store.Contexts[contextId] = userId;
                response.Result = 1;
            }
            return UnaryResult.FromResult(response);
        }
    }
}
