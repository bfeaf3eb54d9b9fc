// Stand-in for the game server's IGameService: shop, activities, trading bank, 藏经阁 and 心魔之路 turntable.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ChatApp.Shared;
using MagicOnion;

namespace GameServer
{
    public partial class GameService
    {
        static readonly ConcurrentDictionary<int, TradeData> 行情 = new ConcurrentDictionary<int, TradeData>();
        static int[] 开奖 = new int[0];
        static int orderNo;
        static readonly BundleResponse[] 礼包 =
        {
            new BundleResponse { Id = 1, BundleType = 1, DiamondCost = 100, RewardTypes = new[] { 500011, 500051 }, RewardNums = new[] { 2, 1 } },
            new BundleResponse { Id = 2, BundleType = 2, VoucherCost = 10, RewardTypes = new[] { 500031, 500001 }, RewardNums = new[] { 1, 1 } },
        };
        static readonly NewBundleData[] 星礼包 =
        {
            NB(1, BundleCurrencyType.Coin, 0, 500011, 1), NB(2, BundleCurrencyType.Coin, 10000, 500051, 1),
            NB(3, BundleCurrencyType.Diamond, 200, 500031, 1), NB(4, BundleCurrencyType.Voucher, 10, 500001, 1),
            NB(5, BundleCurrencyType.Charge, 6, 500041, 1),
        };
        // 活动商品: SaleNum 发售的件数, LeftNum 全服还剩的件数 (客户端显示 "库存 : LeftNum / SaleNum"); GM 工具可新增
        internal static readonly List<Product> 商品 = new List<Product>
        {
            new Product { Amount = 1, ItemId = 500031, SaleNum = 99, LeftNum = 99, OriginalPrice = 200, CurrentPrice = 100, LimitTimes = 5, ExpireDate = DateTime.Today.AddYears(1), IsShow = true },
            new Product { Amount = 2, ItemId = 500041, SaleNum = 99, LeftNum = 99, OriginalPrice = 1000, CurrentPrice = 500, LimitTimes = 1, ExpireDate = DateTime.Today.AddYears(1), IsShow = true },
            new Product { Amount = 3, ItemId = 500071, SaleNum = 99, LeftNum = 99, OriginalPrice = 100, CurrentPrice = 50, LimitTimes = 10, ExpireDate = DateTime.Today.AddYears(1), IsShow = true },
            new Product { Amount = 4, ItemId = 600021, SaleNum = 99, LeftNum = 99, OriginalPrice = 600, CurrentPrice = 300, LimitTimes = 1, ExpireDate = DateTime.Today.AddYears(1), IsShow = true },
        };
        static readonly int[] 累充 = { 1, 2, 5, 8, 12, 30, 90, 200, 400, 800, 1000, 2000, 3000, 6000, 12000, 20000, 40000, 60000, 80000, 100000 }; // [0] 首充, [i] 客户端 DF.CZTotal 第 i 档 (元)
        static readonly int[] 将军令层 = new[] { 1, 2, 4, 6, 8, 10, 15, 25 }.Concat(Enumerable.Range(2, 49).Select(x => 10 * x)).ToArray(); // DF.jjlUpData 的层

        static NewBundleData NB(int id, BundleCurrencyType type, int amount, int item, int num)
        {
            var b = new NewBundleData { Id = id, Name = type.ToString(), CurrencyType = type, Amount = amount };
            b.DicHandling(item, num);
            return b;
        }

        static TradeData Price(int itemId)
        {
            var data = GameData.iteamDataManager.GetData(itemId);
            if (data == null) return null;
            float price = 100 * (data.Rarity + 1);
            return 行情.GetOrAdd(itemId, id => new TradeData { ItemId = id, CurPrice = price, TodayPrice = price });
        }

        public UnaryResult<TradeData> SinglePrice(int itemId) => R(Price(itemId));

        public UnaryResult<TradeData[]> TradingBank(int page)
        {
            var ids = GameData.iteamDataManager.GetAllData().Where(x => x.Type == 1).Select(x => x.PropID).OrderBy(x => x);
            return R(ids.Skip((Math.Max(page, 1) - 1) * 7).Take(7).Select(Price).ToArray());
        }

        public UnaryResult<PriceModel> TradingBankBuy(int itemId, int itemNum)
        {
            var p = P;
            var t = Price(itemId);
            if (t == null || itemNum <= 0 || p.PlayerData.Diamond < (long)(t.CurPrice * itemNum)) return R<PriceModel>(null);
            p.PlayerData.SetDiamond(-(long)(t.CurPrice * itemNum));
            p.PlayerData.DicHandling(itemId, itemNum);
            return R(new PriceModel { Price = t.CurPrice * itemNum, CurPrice = t.CurPrice, TodayPrice = t.TodayPrice });
        }

        public UnaryResult<PriceModel> TradingBankSell(int itemId, int itemNum)
        {
            var p = P;
            var t = Price(itemId);
            if (t == null || !Take(p, itemId, itemNum)) return R<PriceModel>(null);
            int price = (int)(t.CurPrice * itemNum * 0.85f); // 卖出按界面所示的八五折
            p.PlayerData.SetDiamond(price);
            return R(new PriceModel { Price = price, CurPrice = t.CurPrice, TodayPrice = t.TodayPrice });
        }

        public UnaryResult<BundleResponse[]> InitBundles() => R(礼包);

        public UnaryResult<ExchangeResponse> ExchangeBundles(int bundleId)
        {
            var p = P;
            var d = p.PlayerData;
            var b = 礼包.FirstOrDefault(x => x.Id == bundleId);
            if (b == null) return R(new ExchangeResponse { Result = -1 });
            if (d.Diamond < b.DiamondCost || d.Voucher < b.VoucherCost) return R(new ExchangeResponse { Result = -3 });
            d.SetDiamond(-b.DiamondCost);
            d.SetVoucher(-b.VoucherCost);
            d.AllCostVoucher += b.VoucherCost;
            var r = new ExchangeResponse { Result = 1 };
            for (int i = 0; i < b.RewardTypes.Length; i++) r.DicHandling(b.RewardTypes[i], b.RewardNums[i]);
            d.DicHandling(r.ItemDic);
            r.Diamond = d.Diamond;
            r.Voucher = d.Voucher;
            r.AllCostVoucher = d.AllCostVoucher;
            return R(r);
        }

        public UnaryResult<ConvertResponse> VoucherConvert(int stage)
        {
            var d = P.PlayerData;
            if (stage < 1 || stage > DF.DH_Shop.Count) return R(new ConvertResponse { Result = -1 });
            int cost = (int)DF.Price_Shop_Chinese[stage - 1];
            if (d.Voucher < cost) return R(new ConvertResponse { Result = -2 });
            d.SetVoucher(-cost);
            d.AllCostVoucher += cost;
            d.SetDiamond(DF.DH_Shop[stage - 1]);
            return R(new ConvertResponse { Result = 1, Diamond = d.Diamond, Voucher = d.Voucher, AllCostVoucher = d.AllCostVoucher });
        }

        MonthlyCardResponse Card(int result, int stone = 0, int gold = 0)
        {
            var p = P;
            var s = S(p);
            return new MonthlyCardResponse
            {
                Result = result, IsValid = s.CardEnd > DateTime.Now, StartTime = s.CardEnd == default ? DateTime.Now : s.CardEnd.AddDays(-30), EndTime = s.CardEnd == default ? DateTime.Now : s.CardEnd,
                IsGetRewards = s.CardReward == DateTime.Today, ChargeState = Charge(s), MagicStone = stone, Gold = gold, AllGold = p.PlayerData.Gold,
                MovieTicket = s.CardEnd > DateTime.Now ? 1 : 0
            };
        }

        public UnaryResult<MonthlyCardResponse> InitMonthlyCard() => R(Card(1));

        public UnaryResult<MonthlyCardResponse> GetMonthlyCardReward()
        {
            var p = P;
            var s = S(p);
            if (s.CardEnd <= DateTime.Now) return R(Card(-1));
            if (s.CardReward == DateTime.Today) return R(Card(-2));
            s.CardReward = DateTime.Today;
            p.PlayerData.SetDiamond(100);
            p.PlayerData.SetGold(10000);
            return R(Card(4, 100, 10000));
        }

        public UnaryResult<int> CheckMovieTicket() => R(S(P).CardEnd > DateTime.Now ? 1 : -1);

        NewBundleResponse Bundles(int result)
        {
            var s = S(P);
            return new NewBundleResponse { Result = result, RefreshTime = s.BundleRefresh, BundleLimits = new List<int>(s.BundleLimits), BundleData = 星礼包.ToList(), ChargeState = Charge(s) };
        }

        public UnaryResult<NewBundleResponse> InitNewBundles() => R(Bundles(1));

        public UnaryResult<NewBundleResponse> RefreshNewBundles()
        {
            var s = S(P);
            if (s.BundleRefresh > DateTime.Now) return R(Bundles(-3));
            s.BundleLimits.Clear();
            s.BundleRefresh = DateTime.Now.AddHours(4);
            return R(Bundles(2));
        }

        public UnaryResult<NewBundleResponse> PayNewBundle(int bundleIndex)
        {
            var p = P;
            var s = S(p);
            var d = p.PlayerData;
            var b = 星礼包.FirstOrDefault(x => x.Id == bundleIndex);
            if (b == null || b.CurrencyType == BundleCurrencyType.Charge) return R(Bundles(-1));
            if (s.BundleLimits.Contains(b.Id)) return R(Bundles(-2));
            if (b.CurrencyType == BundleCurrencyType.Coin && d.Gold < b.Amount) return R(Bundles(-4));
            if (b.CurrencyType == BundleCurrencyType.Diamond && d.Diamond < b.Amount) return R(Bundles(-5));
            if (b.CurrencyType == BundleCurrencyType.Voucher && d.Voucher < b.Amount) return R(Bundles(-6));
            if (b.CurrencyType == BundleCurrencyType.Coin) d.SetGold(-b.Amount);
            if (b.CurrencyType == BundleCurrencyType.Diamond) d.SetDiamond(-b.Amount);
            if (b.CurrencyType == BundleCurrencyType.Voucher) { d.SetVoucher(-b.Amount); d.AllCostVoucher += b.Amount; }
            d.DicHandling(b.ItemDic);
            s.BundleLimits.Add(b.Id);
            return R(Bundles(3));
        }

        public UnaryResult<OrderResponse> RequestOrder(string customProduct)
        {
            var p = P;
            var s = S(p);
            int amount;
            if (customProduct == "LB") { if (s.BundleLimits.Contains(5)) return R(new OrderResponse { Result = -2 }); amount = 6; }
            else if (customProduct == "JJL") { if (s.TokenValid) return R(new OrderResponse { Result = -3 }); amount = 98; }
            else if (customProduct == "YK") amount = 30;
            else if (int.TryParse(customProduct, out var i) && i >= 1 && i <= DF.Price_Shop_Chinese.Count) amount = (int)DF.Price_Shop_Chinese[i - 1];
            else return R(new OrderResponse { Result = -1 });
            string id = p.Username + "-" + System.Threading.Interlocked.Increment(ref orderNo);
            lock (s) s.Orders[id] = customProduct;
            return R(new OrderResponse(amount, customProduct, customProduct, customProduct, id, p.Username, p.Nickname));
        }

        public UnaryResult<string> VerifyTxn()
        {
            var s = S(P);
            lock (s) lock (LechenSDKManger.PaidOrders)
            {
                foreach (var id in s.Orders.Keys.Where(LechenSDKManger.PaidOrders.Contains).ToList()) { s.Paid.Enqueue(s.Orders[id]); s.Orders.Remove(id); }
                if (s.Paid.Count == 0) return R(string.Empty); // 已付未发的单留到 Verify* 发货, 补单 (SupplementOrder) 也能再查到
                return R(s.Paid.Peek() == "LB" || s.Paid.Peek() == "YK" || s.Paid.Peek() == "JJL" ? s.Paid.Peek() : "CZ");
            }
        }

        static bool Verified(State s, Func<string, bool> kind)
        {
            lock (s)
            {
                if (s.Paid.Count == 0 || !kind(s.Paid.Peek())) return false;
                var k = s.Paid.Dequeue();
                s.Charged += k == "LB" ? 6 : k == "YK" ? 30 : k == "JJL" ? 98 : (int)DF.Price_Shop_Chinese[int.Parse(k) - 1];
                return true;
            }
        }

        public UnaryResult<VerifyRechargeResponse> VerifyRecharge()
        {
            var p = P;
            var s = S(p);
            string k = null;
            lock (s) if (s.Paid.Count > 0) k = s.Paid.Peek();
            if (!Verified(s, x => int.TryParse(x, out _))) return R(new VerifyRechargeResponse { Result = -1, MagicStone = p.PlayerData.Diamond, ChargeState = Charge(s) });
            p.PlayerData.SetDiamond(DF.Pay_Shop[int.Parse(k) - 1]);
            return R(new VerifyRechargeResponse { Result = 1, MagicStone = p.PlayerData.Diamond, ChargeState = Charge(s) });
        }

        public UnaryResult<NewBundleResponse> VerifyNewBundle()
        {
            var p = P;
            var s = S(p);
            if (!Verified(s, x => x == "LB")) return R(Bundles(-1));
            p.PlayerData.DicHandling(星礼包[4].ItemDic);
            s.BundleLimits.Add(5);
            return R(Bundles(3));
        }

        public UnaryResult<MonthlyCardResponse> VerifyMonthlyCard()
        {
            var p = P;
            var s = S(p);
            if (!Verified(s, x => x == "YK")) return R(Card(-1));
            bool renew = s.CardEnd > DateTime.Now;
            s.CardEnd = (renew ? s.CardEnd : DateTime.Now).AddDays(30);
            p.PlayerData.SetDiamond(300);
            return R(Card(renew ? 2 : 3, 300));
        }

        public UnaryResult<GeneralTokenResponse> VerifyGeneralToken()
        {
            var s = S(P);
            if (!Verified(s, x => x == "JJL")) return R(Token(-1));
            s.TokenValid = true;
            return R(Token(2));
        }

        GeneralTokenResponse Token(int result, Dictionary<int, int> items = null)
        {
            var s = S(P);
            return new GeneralTokenResponse { Result = result, IsValid = s.TokenValid, ChargeState = Charge(s), OnSteps = new List<int>(s.OnSteps), OffSteps = new List<int>(s.OffSteps), ItemDic = items ?? new Dictionary<int, int>() };
        }

        public UnaryResult<GeneralTokenResponse> InitGeneralToken() => R(Token(1));

        public UnaryResult<GeneralTokenResponse> GetGeneralTokenReward(int type, int layer)
        {
            var p = P;
            var s = S(p);
            if (!将军令层.Contains(layer) || type < 1 || type > 2) return R(Token(-1));
            if (type == 2 && !s.TokenValid) return R(Token(-3));
            var steps = type == 1 ? s.OffSteps : s.OnSteps;
            if (steps.Contains(layer)) return R(Token(type == 1 ? -4 : -5));
            if (p.Layer < layer) return R(Token(-6));
            steps.Add(layer);
            return R(Token(type == 1 ? 3 : 4, Give(p, 500011, type == 1 ? 1 : 3)));
        }

        static ChargeState Charge(State s) => s.Charged == 0 ? ChargeState.NoCharge : s.RechargeSteps.Contains(0) ? ChargeState.ChargeOver : ChargeState.ChargeSuccess;

        RechargeResponse Recharge(int result)
        {
            var s = S(P);
            return new RechargeResponse { Result = result, Total = s.Charged, ChargeState = Charge(s), Steps = new List<int>(s.RechargeSteps) };
        }

        public UnaryResult<RechargeResponse> InitRecharge() => R(Recharge(1));

        public UnaryResult<RechargeResponse> ConvertRecharge(int index)
        {
            var p = P;
            var s = S(p);
            if (index < 0 || index >= 累充.Length) return R(Recharge(-1));
            if (s.RechargeSteps.Contains(index)) return R(Recharge(-2));
            if (s.Charged < 累充[index]) return R(Recharge(-3));
            s.RechargeSteps.Add(index);
            var r = Recharge(1);
            r.Coin = index == 0 ? 99999 : 1000 * 累充[index];
            p.PlayerData.SetGold(r.Coin);
            r.DicHandling(Give(p, 500031, 1));
            return R(r);
        }

        public UnaryResult<Product[]> ProductList() { lock (商品) return R(商品.ToArray()); }

        public UnaryResult<Dictionary<int, int>> LoadProductLimit() => R(new Dictionary<int, int>(S(P).Bought));

        public UnaryResult<ProductResponse> Product(int id, int count)
        {
            var p = P;
            var s = S(p);
            Product g;
            lock (商品) g = 商品.FirstOrDefault(x => x.Amount == id);
            if (g == null || count <= 0 || g.ExpireDate < DateTime.Now) return R(new ProductResponse { Result = -1 });
            if (p.PlayerData.Diamond < (long)g.CurrentPrice * count) return R(new ProductResponse { Result = -2 });
            s.Bought.TryGetValue(id, out var n);
            if (n + count > g.LimitTimes) return R(new ProductResponse { Result = g.LimitTimes == 1 ? -4 : -3 });
            lock (g)
            {
                if (g.LeftNum < count) return R(new ProductResponse { Result = -3 }); // 售罄
                g.LeftNum -= count;
            }
            s.Bought[id] = n + count;
            p.PlayerData.SetDiamond(-(long)g.CurrentPrice * count);
            p.PlayerData.DicHandling(g.ItemId, count);
            return R(new ProductResponse { Result = 1, Diamond = p.PlayerData.Diamond });
        }

        public UnaryResult<InitCuteNewResponse> InitCuteNew()
        {
            var p = P;
            return R(new InitCuteNewResponse { Days = (DateTime.Today - p.AccountData.RegisterTime.Date).Days + 1, RewardList = new List<int>(S(p).CuteNew) });
        }

        public UnaryResult<CuteNewResponse> CuteNewRewards(int index)
        {
            var p = P;
            var s = S(p);
            if (index < 1 || index > (DateTime.Today - p.AccountData.RegisterTime.Date).Days + 1) return R(new CuteNewResponse { Result = -1 });
            if (s.CuteNew.Contains(index)) return R(new CuteNewResponse { Result = -2 });
            s.CuteNew.Add(index);
            return R(new CuteNewResponse { Result = 1, ItemDic = Give(p, 500011, index) });
        }

        public UnaryResult<InitPangolinResponse> InitPangolin()
        {
            var s = S(P);
            return R(new InitPangolinResponse { Views = s.Views, ViewDays = s.ViewDays, Rewarded = new List<int>(s.Signed) });
        }

        public UnaryResult<PangolinEndResponse> PangolinEnd(int type, bool isSkip)
        {
            var p = P;
            var s = S(p);
            if (s.Views <= 0) return R(new PangolinEndResponse { Result = -1, ViewDays = s.ViewDays, Voucher = p.PlayerData.Voucher });
            s.Views--; // Views: 今日剩余广告次数
            if (!s.ViewedToday) { s.ViewedToday = true; s.ViewDays++; }
            p.PlayerData.SetVoucher(1);
            return R(new PangolinEndResponse { Result = 1, Views = s.Views, ViewDays = s.ViewDays, GetVoucher = 1, Voucher = p.PlayerData.Voucher, MovieTicket = s.CardEnd > DateTime.Now ? 1 : 0 });
        }

        public UnaryResult<PangolinResponse> PangolinReward(int stage)
        {
            var p = P;
            var s = S(p);
            if (!DF.SignDays.Contains(stage) || s.ViewDays < stage || s.Signed.Contains(stage)) return R<PangolinResponse>(null);
            s.Signed.Add(stage);
            var r = new PangolinResponse { Result = 1, Rewarded = new List<int>(s.Signed) };
            r.DicHandling(Give(p, 500031, 1, 500011, stage));
            return R(r);
        }

        public UnaryResult<int[]> InitRecords()
        {
            var waiting = states.Values.SelectMany(x => x.Library).Where(x => x.Status == 3).ToList();
            if (waiting.Count > 0)
            {
                var books = waiting.SelectMany(x => x.Books).ToList();
                开奖 = Enumerable.Range(0, 7).Select(_ => books[rd.Next(books.Count)]).ToArray(); // 20:00-20:06 每分钟一本 (CJGMiniPanel 7 格)
                waiting.ForEach(x => x.Status = 2);
            }
            return R(开奖);
        }

        public UnaryResult<LibraryResponse> InitPurchaseHistory()
        {
            var s = S(P);
            return R(new LibraryResponse { LibraryTimes = s.LibraryTimes, PurchaseHistoryList = s.Library.ToList() });
        }

        public UnaryResult<int> BuyBookLibrary(int[] books)
        {
            var p = P;
            var s = S(p);
            var list = (books ?? new int[0]).Where(x => x > 0).ToList();
            if (list.Count == 0 || list.Count > 13) return R(-1);
            if (s.LibraryTimes <= 0) return R(-3);
            if (list.GroupBy(x => x).Any(g => p.PlayerData.ItemCount(g.Key) < g.Count())) return R(-2);
            list.ForEach(x => p.PlayerData.DicHandling(x, -1));
            s.LibraryTimes--;
            s.Library.Add(new PurchaseHistory { Index = s.NextIndex++, Books = list, Status = 3 });
            return R(1);
        }

        public UnaryResult<LotteryResponse> RunLottery(long id)
        {
            var p = P;
            var h = S(p).Library.FirstOrDefault(x => x.Index == id);
            if (h == null || h.Status == 1) return R(new LotteryResponse { Result = -1 });
            bool first = 开奖.Length > 0 && Math.Abs(h.Books[0] - 开奖[0]) <= 2;
            int hits = h.Books.Skip(1).Count(b => 开奖.Skip(1).Any(k => Math.Abs(b - k) <= 2));
            if (h.Status != 2 || (!first && hits < 3)) return R(new LotteryResponse { Result = -2 });
            h.Status = 1;
            int type = Math.Max(1, 11 - hits - (first ? 1 : 0)), get = 10 * (11 - type);
            p.PlayerData.SetVoucher(get);
            return R(new LotteryResponse { Result = 1, Type = type, GetVoucher = get, Voucher = p.PlayerData.Voucher });
        }

        static readonly int[] 格子押位 = { 10, 0, 7, 7, 7, 100, 6, 6, 0, 5, 5, 3, 3, 0, 9, 9, 9, 4, 4, 0, 100, 8, 8, 2, 2, 0, 1, 1, 0, 10 };
        static readonly int[] 格子倍数 = { 100, 5, 2, 30, 2, 0, 2, 20, 5, 2, 20, 2, 15, 5, 2, 30, 2, 20, 2, 5, 0, 30, 2, 2, 10, 5, 2, 10, 5, 50 };

        public UnaryResult<int> TurntableInit() => R(P.PlayerData.TotalScore);

        public UnaryResult<BetResponse> TurntableBet(int[] betArray)
        {
            var p = P;
            var s = S(p);
            if (betArray == null || betArray.Length != 11 || betArray.Any(x => x < 0) || betArray.Sum() > p.PlayerData.TotalScore) return R<BetResponse>(null);
            int cell = rd.Next(30), slot = 格子押位[cell];
            s.Score = slot < 11 ? 格子倍数[cell] * betArray[slot] : 0;
            p.PlayerData.SetTotalScore(s.Score - betArray.Sum());
            return R(new BetResponse { PerformanceType = 0, SelectIdList = new List<int> { cell }, TotalScore = p.PlayerData.TotalScore });
        }

        public UnaryResult<bool> TurntableResult(int score)
        {
            var p = P;
            var s = S(p);
            if (score <= 0 || score > s.Score) return R(false);
            bool win = rd.Next(2) == 0;
            p.PlayerData.SetTotalScore(win ? score : -score);
            s.Score = win ? 2 * score : 0;
            return R(win);
        }

        public UnaryResult<long> ConvertDiamond(int score, int type)
        {
            var d = P.PlayerData;
            d.SetDiamond(d.TotalScore * 1000L);
            d.TotalScore = 0;
            S(P).Score = 0;
            return R(d.Diamond);
        }
    }
}
