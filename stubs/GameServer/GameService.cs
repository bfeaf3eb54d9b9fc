// Stand-in for the game server's game service (IGameService): in-memory players from Store, each call does what the client reads from its reply.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ChatApp.Shared;
using MagicOnion;
using TFGame.Shared.Services;

namespace GameServer
{
    public partial class GameService : IGameService
    {
        public static readonly ConcurrentDictionary<string, bool> RedemptionPlatforms = new ConcurrentDictionary<string, bool>();
        static readonly ConcurrentDictionary<string, CodeResponse> codes = new ConcurrentDictionary<string, CodeResponse>();
        static readonly ConcurrentDictionary<string, State> states = new ConcurrentDictionary<string, State>();
        static Random rd => Random.Shared;
        static readonly int[] 掉落 = { 500011, 500051, 500001, 500021 };
        static readonly int[] 药水 = { 500011, 500012, 500013, 500016, 500017, 500018 };
        static readonly int[] 天赋石 = { 500001, 500002, 500003, 500006, 500007, 500008 };
        static readonly int[] 洗点丹 = { 500051, 500052, 500053, 500056, 500057, 500058 };
        static readonly int[] 门票 = { 500021, 500022, 500023, 500026, 500027, 500028 };
        static readonly int[] 秘典 = { 600021, 600041, 600061, 600026, 600046, 600066 };

        class State
        {
            public DateTime Day;
            public int LibraryTimes, XhqAds, Views, ViewDays, Score, Charged;
            public long NextIndex = 1;
            public bool ViewedToday, TokenValid;
            public DateTime CardEnd, CardReward, BundleRefresh;
            public readonly List<PurchaseHistory> Library = new List<PurchaseHistory>();
            public readonly List<int> CuteNew = new List<int>(), Signed = new List<int>(), OnSteps = new List<int>(),
                OffSteps = new List<int>(), RechargeSteps = new List<int>(), BundleLimits = new List<int>();
            public readonly Dictionary<int, int> Bought = new Dictionary<int, int>();
            public readonly Dictionary<string, string> Orders = new Dictionary<string, string>();
            public readonly Queue<string> Paid = new Queue<string>();
        }

        static Player P => Store.Current;
        static UnaryResult<T> R<T>(T x) => UnaryResult.FromResult(x);

        static State S(Player p)
        {
            var s = states.GetOrAdd(p.Username, _ => new State());
            if (s.Day == DateTime.Today) return s;
            s.Day = DateTime.Today;
            var b = p.BattleData;
            b.LuMasterTimes = b.MaxLuMasterTimes;
            b.GreenCircleTimes = b.MaxGreenCircleTimes;
            b.ArenaTimes = b.MaxArenaTimes;
            b.TicketLimitTimes = 0;
            p.PlayerData.IsPullDownLayerDiamond = p.PlayerData.IsPullDownRankGold = false;
            s.LibraryTimes = 1;
            s.XhqAds = 30;
            s.ViewedToday = false;
            s.Views = 10;
            return s;
        }

        static TowerAttr Tower(Player p, int id) => id >= 0 && id < p.TowersData.Count ? p.TowersData[id] : null;

        static bool Take(Player p, int itemId, int n = 1)
        {
            if (n <= 0 || p.PlayerData.ItemCount(itemId) < n) return false;
            p.PlayerData.DicHandling(itemId, -n);
            return true;
        }

        static Dictionary<int, int> Give(Player p, params int[] itemAndNum)
        {
            var d = new Dictionary<int, int>();
            for (int i = 0; i + 1 < itemAndNum.Length; i += 2)
                d[itemAndNum[i]] = (d.TryGetValue(itemAndNum[i], out var n) ? n : 0) + itemAndNum[i + 1];
            p.PlayerData.DicHandling(d);
            return d;
        }

        static Dictionary<int, int> Drop(Player p, int chanceOf10) => rd.Next(10) < chanceOf10 ? Give(p, 掉落[rd.Next(掉落.Length)], 1) : new Dictionary<int, int>();

        public UnaryResult<WaveResponse> WaveEnd()
        {
            var p = P;
            if (p == null) return R(new WaveResponse { Result = -1 });
            int get = 100 * p.Layer;
            p.PlayerData.SetGold(get);
            p.IgnoreData.LastWaveOverTime = DateTime.Now;
            var item = Drop(p, 1).Keys.FirstOrDefault();
            return R(new WaveResponse { Result = 1, GetGold = get, Gold = p.PlayerData.Gold, ItemId = item });
        }

        public UnaryResult<int> BossStart(int resurrectionType)
        {
            var p = P;
            if (p.IgnoreData.IsGoingBoss) return R(-1);
            int need = p.Layer < 90 ? 1 : p.Layer < 180 ? 2 : 3;
            if (resurrectionType > 0 && !Take(p, 500031, need)) return R(-2);
            p.IgnoreData.IsGoingBoss = true;
            p.BattleData.ResurrectionType = resurrectionType;
            return R(p.PlayerData.ItemCount(500031));
        }

        public UnaryResult<BossEndResponse> BossEnd()
        {
            var p = P;
            if (!p.IgnoreData.IsGoingBoss) return R<BossEndResponse>(null);
            p.IgnoreData.IsGoingBoss = false;
            p.IgnoreData.LastBossOverTime = DateTime.Now;
            p.SetLayer();
            var r = new BossEndResponse { Result = 1, GetGold = 1000 * p.Layer, GetDiamond = 10, ItemDic = Drop(p, 5) };
            p.PlayerData.SetGold(r.GetGold);
            p.PlayerData.SetDiamond(r.GetDiamond);
            if (p.Layer % 10 == 0)
            {
                r.CodeStr = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
                codes[r.CodeStr] = new CodeResponse { Result = 1, Diamond = 10 * p.Layer };
            }
            p.IgnoreData.BossEndReward = r;
            return R(Boss(p, r));
        }

        static BossEndResponse Boss(Player p, BossEndResponse r)
        {
            r.Layer = p.Layer;
            r.Gold = p.PlayerData.Gold;
            r.Diamond = p.PlayerData.Diamond;
            r.FhbAmount = p.PlayerData.ItemCount(500031);
            return r;
        }

        public UnaryResult<BossEndResponse> BossEndAgain(bool isSkip)
        {
            var p = P;
            var r = p.IgnoreData.BossEndReward;
            if (r == null) return R(new BossEndResponse { Result = -1 });
            p.IgnoreData.BossEndReward = null;
            p.PlayerData.SetGold(r.GetGold);
            p.PlayerData.SetDiamond(r.GetDiamond);
            p.PlayerData.DicHandling(r.ItemDic);
            r.CodeStr = string.Empty;
            return R(Boss(p, r));
        }

        public UnaryResult<ClearResponse> Clear()
        {
            var p = P;
            p.IgnoreData.IsGoingBoss = false;
            p.IgnoreData.BossEndReward = null;
            p.IgnoreData.LastClearTime = DateTime.Now;
            return R(new ClearResponse { Result = 1 });
        }

        public UnaryResult<RewardResponse> GetRewardAsync()
        {
            var p = P;
            int minutes = (int)Math.Min(600, (DateTime.Now - p.PlayerData.LastRewardTime).TotalMinutes);
            p.PlayerData.LastRewardTime = DateTime.Now;
            long get = 10L * minutes * p.Layer;
            p.PlayerData.SetGold(get);
            return R(new RewardResponse { GetGold = get, Gold = p.PlayerData.Gold, ItemDic = minutes >= 60 ? Drop(p, 10) : new Dictionary<int, int>() });
        }

        public UnaryResult<long[]> LayerDiamond()
        {
            var p = P;
            S(p);
            if (p.PlayerData.IsPullDownLayerDiamond) return R(new[] { -1L, p.PlayerData.Diamond });
            p.PlayerData.IsPullDownLayerDiamond = true;
            p.PlayerData.SetDiamond(10 * p.Layer);
            return R(new[] { (long)p.Layer, p.PlayerData.Diamond });
        }

        public UnaryResult<long[]> RankGold()
        {
            var p = P;
            S(p);
            if (p.PlayerData.IsPullDownRankGold) return R(new[] { -1L, p.PlayerData.Gold });
            p.PlayerData.IsPullDownRankGold = true;
            int rank = Ranked(x => x.RankPoint).IndexOf(p) + 1;
            p.PlayerData.SetGold(1000 * Math.Max(1, 11 - rank));
            return R(new[] { (long)rank, p.PlayerData.Gold });
        }

        public UnaryResult<UpdateResponse> Update()
        {
            var p = P;
            var s = S(p);
            var b = p.BattleData;
            return R(new UpdateResponse
            {
                LuMasterTimes = b.LuMasterTimes, GreenCircleTimes = b.GreenCircleTimes, ArenaTimes = b.ArenaTimes,
                TicketLimitTimes = b.TicketLimitTimes, LibraryTimes = s.LibraryTimes,
                IsPullDownLayerDiamond = p.PlayerData.IsPullDownLayerDiamond, IsPullDownRankGold = p.PlayerData.IsPullDownRankGold
            });
        }

        public UnaryResult<LuMasterResponse> LuMaterEnd(int waveNum)
        {
            var p = P;
            S(p);
            if (waveNum < 0) return R(new LuMasterResponse { Result = -1 });
            if (p.BattleData.LuMasterTimes <= 0) return R(new LuMasterResponse { Result = -2 });
            p.BattleData.LuMasterTimes--;
            var r = new LuMasterResponse { Result = 1, GetGold = 100L * waveNum * p.Layer, GetDiamond = waveNum / 10, ItemDic = Drop(p, Math.Min(10, waveNum / 5)) };
            p.PlayerData.SetGold(r.GetGold);
            p.PlayerData.SetDiamond(r.GetDiamond);
            r.LuMasterTimes = p.BattleData.LuMasterTimes;
            r.Gold = p.PlayerData.Gold;
            r.Diamond = p.PlayerData.Diamond;
            return R(r);
        }

        public UnaryResult<GreenCircleResponse> GreenCircleEnd(int waveNum)
        {
            var p = P;
            S(p);
            if (waveNum < 0) return R(new GreenCircleResponse { Result = -1 });
            if (p.BattleData.GreenCircleTimes <= 0) return R(new GreenCircleResponse { Result = -2 });
            p.BattleData.GreenCircleTimes--;
            var d = waveNum >= 10 ? Give(p, 掉落[rd.Next(掉落.Length)], waveNum / 10) : new Dictionary<int, int>();
            return R(new GreenCircleResponse { Result = 1, GreenCircleTimes = p.BattleData.GreenCircleTimes, ItemDic = d });
        }

        public UnaryResult<int> ThirtyTimes() => R(S(P).XhqAds);

        public UnaryResult<int[]> PangolinGreenCircle(bool isSkip)
        {
            var p = P;
            var s = S(p);
            if (s.XhqAds <= 0) return R(new[] { -1, p.BattleData.GreenCircleTimes });
            s.XhqAds--;
            p.BattleData.GreenCircleTimes++;
            return R(new[] { s.XhqAds, p.BattleData.GreenCircleTimes });
        }

        public UnaryResult<TakeSkillBookResponse> TakeSkillBook(int itemId, int towerId)
        {
            var p = P;
            var t = Tower(p, towerId);
            var data = GameData.iteamDataManager.GetData(itemId);
            if (t == null || data == null || data.Type != 1) return R(new TakeSkillBookResponse { Result = -1 });
            if (!Take(p, itemId)) return R(new TakeSkillBookResponse { Result = -2, SkillIds = new List<int>(t.SkillList) });
            if (!t.IsHasSkillId(data.SkillID))
            {
                if (t.SkillList.Count < t.SlotNum) t.SkillList.Add(data.SkillID);
                else t.SkillList[rd.Next(t.SkillList.Count)] = data.SkillID;
            }
            return R(new TakeSkillBookResponse { Result = 1, SkillIds = new List<int>(t.SkillList) });
        }

        public UnaryResult<Take66Response> Take66Async(int itemId, int towerId)
        {
            var p = P;
            var t = Tower(p, towerId);
            if (t == null || !天赋石.Contains(itemId)) return R(new Take66Response { Result = -1 });
            if (!Take(p, itemId)) return R(new Take66Response { Result = -2 });
            t.HpTalent = Roll(t.MaxHpTalent);
            t.AtkTalent = Roll(t.MaxAtkTalent);
            t.SpeedTalent = Roll(t.MaxSpeedTalent);
            t.RoundTalent = Roll(t.MaxRoundTalent);
            return R(new Take66Response { Result = 1, TowerAttr = t });
        }

        static double Roll(double max) => 1.0 + rd.NextDouble() * (max - 1.0);

        public UnaryResult<int> TakeTicket(int itemId)
        {
            var p = P;
            S(p);
            if (!门票.Contains(itemId)) return R(-1);
            if (p.BattleData.TicketLimitTimes >= 3) return R(-2);
            if (!Take(p, itemId)) return R(-3);
            p.BattleData.TicketLimitTimes++;
            return R(++p.BattleData.ArenaTimes);
        }

        public UnaryResult<int> Variation(int towerId)
        {
            var p = P;
            var t = Tower(p, towerId);
            if (t == null) return R(-1);
            if (t.Variation == 1) return R(-3);
            if (!Take(p, 500041)) return R(-2);
            t.Variation = 1;
            return R(1);
        }

        public UnaryResult<TakeMedicineResponse> TakeMedicine(int itemId, int towerId, int attrType)
        {
            var p = P;
            var t = Tower(p, towerId);
            if (t == null || !药水.Contains(itemId) || attrType < 1 || attrType > 4) return R(new TakeMedicineResponse { Result = -1 });
            if (!Take(p, itemId)) return R(new TakeMedicineResponse { Result = -2 });
            float add = 0.1f * (itemId % 5);
            double v = attrType == 1 ? t.AddHpTalent(add) : attrType == 2 ? t.AddAtkTalent(add) : attrType == 3 ? t.AddSpeedTalent(add) : t.AddRoundTalent(add);
            return R(new TakeMedicineResponse { Result = 1, Double = v });
        }

        public UnaryResult<WashDanResponse> TaskWashDan(int itemId, int towerId, int attrType)
        {
            var p = P;
            var t = Tower(p, towerId);
            if (t == null || !洗点丹.Contains(itemId) || attrType < 1 || attrType > 4) return R(new WashDanResponse { Result = -1 });
            if (!Take(p, itemId)) return R(new WashDanResponse { Result = -2 });
            var v = attrType == 1 ? t.WashHpPoints(itemId) : attrType == 2 ? t.WashAtkPoints(itemId) : attrType == 3 ? t.WashSpeedPoints(itemId) : t.WashRoundPoints(itemId);
            return R(new WashDanResponse { Result = 1, AttrType = attrType, Points = v[0], AttrPoints = v[1] });
        }

        public UnaryResult<int> TakePowerGrid(int towerId, int itemId)
        {
            var p = P;
            var t = Tower(p, towerId);
            if (t == null || !秘典.Contains(itemId) || t.IsHasSkillId(11162)) return R(-1);
            if (!Take(p, itemId)) return R(-2);
            t.SkillList.Add(11162);
            return R(1);
        }

        public UnaryResult<LevelUpResponse> LevelUp(int towerId)
        {
            var p = P;
            var t = Tower(p, towerId);
            if (t == null) return R(new LevelUpResponse { Result = -1 });
            long gold = GameData.Get升级需要的金币(t.Level);
            if (p.PlayerData.Gold < gold) return R(new LevelUpResponse { Result = -2 });
            p.PlayerData.SetGold(-gold);
            t.LevelUp();
            return R(new LevelUpResponse { Result = 1 });
        }

        public UnaryResult<AddPointResponse> AddPoints(int towerId, int opCode, int opPoints)
        {
            var t = Tower(P, towerId);
            if (t == null || opCode < 1 || opCode > 4 || opPoints <= 0 || t.Points < opPoints) return R(new AddPointResponse { Result = -1 });
            t.AddPoints(opCode, opPoints);
            return R(new AddPointResponse { Result = 1 });
        }

        static List<Player> Ranked(Func<Player, int> key) => Store.Players.Values.OrderByDescending(key).ThenBy(x => x.Username).ToList();

        static PageModel Page(Func<Player, int> key, int page)
        {
            var all = Ranked(key);
            int total = Math.Max(1, (all.Count + 4) / 5);
            page = Math.Min(Math.Max(page, 1), total);
            return new PageModel
            {
                Total = all.Count, PageIndex = page, PageSize = 5, TotalPage = total, HasPrev = page > 1, HasNext = page < total,
                Players = all.Skip((page - 1) * 5).Take(5).ToList()
            };
        }

        public UnaryResult<PageModel> ArenaLeaderBoards(int page) => R(Page(x => x.RankPoint, page));

        public UnaryResult<PageModel> LayerLeaderBoards(int page) => R(Page(x => x.Layer, page));

        public UnaryResult<Player[]> ArenaOpponents()
        {
            var p = P;
            return R(Store.Players.Values.Where(x => x != p).OrderBy(x => Math.Abs(x.RankPoint - p.RankPoint)).Take(5).ToArray());
        }

        public UnaryResult<BattleResponse> Battle(string evilAccount, bool isWin)
        {
            var p = P;
            S(p);
            if (!Store.Players.TryGetValue(evilAccount ?? string.Empty, out var evil) || evil == p) return R(new BattleResponse { Result = -2, RankPoint = p.RankPoint });
            if (p.BattleData.ArenaTimes <= 0) return R(new BattleResponse { Result = -1, RankPoint = p.RankPoint });
            p.BattleData.ArenaTimes--;
            p.SetRankPoint(isWin ? 10 : -10);
            if (isWin) evil.SetRankPoint(-10);
            return R(new BattleResponse { Result = 1, RankPoint = p.RankPoint });
        }

        public UnaryResult<bool> GetGuide()
        {
            P.PlayerData.IsNeedGuide = false; // 引导走完: 之后不再需要
            return R(P.PlayerData.IsNeedGuide);
        }

        public UnaryResult<bool> ChangeNickname(string nickname)
        {
            var p = P;
            nickname = nickname?.Trim();
            if (string.IsNullOrEmpty(nickname) || Store.Players.Values.Any(x => x != p && x.Nickname == nickname)) return R(false);
            p.Nickname = nickname;
            return R(true);
        }

        public UnaryResult<CodeResponse> CdKey(string codeStr)
        {
            if (string.IsNullOrWhiteSpace(codeStr)) return R(new CodeResponse { Result = -1 });
            if (!codes.TryGetValue(codeStr.Trim(), out var c)) return R(new CodeResponse { Result = -2 });
            if (!codes.TryUpdate(codeStr.Trim(), new CodeResponse { Result = -3 }, c) || c.Result != 1) return R(new CodeResponse { Result = -3 });
            var p = P;
            p.PlayerData.SetGold(c.Gold);
            p.PlayerData.SetDiamond(c.Diamond);
            if (c.Layers > 0) p.Layer = c.Layers;
            p.PlayerData.DicHandling(c.ItemDic);
            return R(c);
        }

        public UnaryResult<GameConfig> DefaultConfig() => R(new GameConfig());

        public UnaryResult<bool> GetRedemptionCode(string platform) => R(RedemptionPlatforms.TryGetValue(platform ?? string.Empty, out var on) && on);

        public UnaryResult<int> Freeze()
        {
            var a = P.AccountData;
            a.PlayerStatus = PlayerStatus.Freeze;
            a.RecordFreeze++;
            return R(2);
        }

        public UnaryResult<int> QuitGame()
        {
            P.IgnoreData.IsGoingBoss = false;
            return R(1);
        }

        public UnaryResult<int> ChatForbidden(string evilName, int type)
        {
            if (!P.IsAdmin) return R(-1);
            if (!Store.Players.TryGetValue(evilName ?? string.Empty, out var evil)) return R(-2);
            evil.IsForbiddenChat = type == 1;
            return R(1);
        }
    }
}
