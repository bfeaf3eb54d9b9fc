// 游戏服务器替身的 GM 服务与聊天服务 (数据都在内存里, 保存即无事可做)
using System;
using System.Linq;
using ChatApp.Server;
using ChatApp.Shared;
using ChatApp.Shared.Services;
using MagicOnion;
using MessagePack;

namespace GameServer
{
    public class GmService : IGmService
    {
        public UnaryResult<int> SaveAllPlayers() => UnaryResult.FromResult(Store.Players.Count);

        public UnaryResult<int> SaveAllTrades() => UnaryResult.FromResult(1);

        public UnaryResult<int> SaveServerData() => UnaryResult.FromResult(1);

        // 新增活动商品: 编号接在表后, 库存为发售件数, 到 dateTime 结束
        public UnaryResult<int> AddProductAsync(int itemId, int saleNum, int oriPrice, int curPrice, int limitTimes, DateTime dateTime)
        {
            lock (GameService.商品) GameService.商品.Add(new Product { Amount = GameService.商品.Count + 1, ItemId = itemId, SaleNum = saleNum, LeftNum = saleNum,
                OriginalPrice = oriPrice, CurrentPrice = curPrice, LimitTimes = limitTimes, ExpireDate = dateTime, IsShow = true });
            return UnaryResult.FromResult(1);
        }

        // 全民消耗值: 所有玩家累计消耗的兑换券
        public UnaryResult<int> GetNationalConsumptionValue()
            => UnaryResult.FromResult(Store.Players.Values.Sum(p => p.PlayerData.AllCostVoucher));

        public UnaryResult<bool> SetRedemptionCode(string platform, bool isActive)
        {
            GameService.RedemptionPlatforms[platform] = isActive;
            return new GameService().GetRedemptionCode(platform); // 答此后游戏服务的回答
        }
    }

    public class ChatService : IChatService
    {
        public UnaryResult<Nil> GenerateException(string message) => throw new InvalidOperationException(message);

        public UnaryResult<Nil> SendReportAsync(string message)
        {
            Console.WriteLine("[report] " + message);
            return UnaryResult.FromResult(Nil.Default);
        }
    }
}
