/*
 * Holds a player's stored and transmitted state. Player is the root and links Account credentials,
 * PlayerData currencies and items, Battle daily counters, four TowerAttr towers and PlayerIgnore
 * runtime fields. MessagePack serializes the members that carry Key attributes; AccountData and
 * IgnoreData are left out of that payload, and IgnoreData is also left out of MongoDB. The mutator
 * methods take signed deltas and clamp the results to each field's own bounds. Tower point methods
 * return new int arrays of the updated values.
 */
using System;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.Options;
using System.Collections.Generic;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class Player : MongoId
    {
        [Key(0)] public string Username { set; get; }
        [Key(1)] public string Nickname { set; get; }
        [Key(2)] public int RankPoint { set; get; }
        [Key(3)] public int Layer { set; get; }
        [Key(4)] public int VipLevel { set; get; }
        /// <summary>
        /// Not part of the MessagePack payload. It has no BsonIgnore, so it is still written to
        /// MongoDB.
        /// </summary>
        [IgnoreMember] public Account AccountData { set; get; }
        [Key(5)] public PlayerData PlayerData { set; get; }
        [Key(6)] public Battle BattleData { set; get; }
        [Key(7)] public List<TowerAttr> TowersData { set; get; }
        [Key(8)] public bool IsAdmin { set; get; }
        [Key(9)] public bool IsForbiddenChat { set; get; }
        [Key(10)] public string Platform { set; get; }
        /// <summary>
        /// Ignored by both MessagePack and the MongoDB serializer, so its values are neither sent
        /// nor stored.
        /// </summary>
        [IgnoreMember][BsonIgnore] public PlayerIgnore IgnoreData { set; get; }

        /// <summary>
        /// Returns the four tower levels in list order. TowersData must hold at least four entries,
        /// or the indexing throws ArgumentOutOfRangeException.
        /// </summary>
        public int[] LevelArray()
        {
            return new[]
            {
                TowersData[0].Level,
                TowersData[1].Level,
                TowersData[2].Level,
                TowersData[3].Level
            };
        }

        /// <summary>
        /// Adds a signed delta and floors the result at zero, so 30 with sub -50 gives 0. There is
        /// no upper bound.
        /// </summary>
        public void SetRankPoint(int sub)
        {
            RankPoint += sub;
            if (RankPoint < 0)
                RankPoint = 0;
        }

        /// <summary>
        /// Advances by sub (default 1), caps the layer at 300, then raises PlayerData.MaxLayer if
        /// the new layer is higher. For example, Layer 299 with sub 3 gives 302, capped to 300, and
        /// a MaxLayer of 250 becomes 300. A negative sub lowers Layer with no floor and leaves
        /// MaxLayer unchanged. PlayerData must not be null.
        /// </summary>
        public void SetLayer(int sub = 1)
        {
            Layer += sub;
            if (Layer > 300)
            {
                Layer = 300;
            }

            if (Layer > PlayerData.MaxLayer)
            {
                PlayerData.MaxLayer = Layer;
            }
        }
        
        /// <summary>
        /// Builds a new player with a fresh account, progress, battle counters and four default
        /// towers. Only the platform string "SteamGame" starts with 100 vouchers; every other
        /// platform gets the zero-voucher PlayerData.
        /// </summary>
        public Player(string username, string password, 
            string nickname, string platform)
        {
            Platform = platform;
            Username = username;
            Nickname = nickname;
            RankPoint = 1000;
            Layer = 1;
            VipLevel = 0;
            IsAdmin = false;
            IsForbiddenChat = false;
            AccountData = new Account(password);
            PlayerData = (platform == "SteamGame" ? new PlayerData(100) : new PlayerData());
            BattleData = new Battle();
            TowersData = new List<TowerAttr>();
            IgnoreData = new PlayerIgnore();

            // The loop fills exactly the four slots that LevelArray reads.
            for (var i = 0; i < 4; i++)
            {
                TowersData.Add(new TowerAttr());
            }
        }

        /// <summary>
        /// Unlike the credential constructor, this one leaves TowersData empty, so LevelArray
        /// throws on such an object until four towers are added.
        /// </summary>
        public Player()
        {
            Platform = string.Empty;
            Username = string.Empty;
            Nickname = string.Empty;
            RankPoint = 1000;
            Layer = 1;
            VipLevel = 0;
            IsAdmin = false;
            IsForbiddenChat = false;
            AccountData = new Account();
            PlayerData = new PlayerData();
            BattleData = new Battle();
            TowersData = new List<TowerAttr>();
            IgnoreData = new PlayerIgnore();
        }
    }

    /// <summary>
    /// Credential and status record. Both constructors stamp RecordTime and RegisterTime with local
    /// DateTime.Now, set the status to Normal and start with an empty IP list.
    /// </summary>
    public class Account
    {
        public string Password { get; set; }
        public PlayerStatus PlayerStatus { get; set; }
        public DateTime RecordTime { set; get; }
        public DateTime RegisterTime { set; get; }
        public int RecordFreeze { set; get; }
        public List<string> IpAddress { set; get; }
        public Account()
        {
            Password = string.Empty;
            PlayerStatus = PlayerStatus.Normal;
            RecordTime = DateTime.Now;
            RegisterTime = DateTime.Now;
            RecordFreeze = 0;
            IpAddress = new List<string>();
        }
        public Account(string password)
        {
            Password = password;
            PlayerStatus = PlayerStatus.Normal;
            RecordTime = DateTime.Now;
            RegisterTime = DateTime.Now;
            RecordFreeze = 0;
            IpAddress = new List<string>();
        }
    }

    /// <summary>
    /// Currencies, items and progress counters. Each Set method adds a signed delta and then
    /// clamps: Voucher, TotalScore and Diamond floor at 0, Gold floors at -10000 and Death caps at
    /// 100, while RiskValue has no bound.
    /// </summary>
    [MessagePackObject]
    public class PlayerData
    {
        [Key(0)] public int MaxLayer { set; get; }
        [Key(1)] public int Death { set; get; }
        [Key(2)] public int Rp { set; get; }
        [Key(3)] public int AllCostVoucher { set; get; }
        [Key(4)] public int Voucher { set; get; }
        [Key(5)] public bool IsNeedGuide { set; get; }
        [Key(6)] public long Gold { set; get; }
        [Key(7)] public long Diamond { set; get; }
        [Key(8)] public bool IsFirstNineLayers { set; get; }
        [Key(9)] public int RiskValue { set; get; }
        [Key(10)] public bool IsPullDownLayerDiamond { set; get; }
        [Key(11)] public bool IsPullDownRankGold { set; get; }
        [Key(12)] public DateTime LastRewardTime { set; get; }
        /// <summary>
        /// ArrayOfArrays stores each entry as a two-element array instead of using the int keys as
        /// BSON field names.
        /// </summary>
        [Key(13)][BsonDictionaryOptions(DictionaryRepresentation.ArrayOfArrays)] public Dictionary<int, int> ItemDic { get; set; }
        [Key(14)] public int TotalScore { set; get; }
        [Key(15)] public int Integral { set; get; }

        /// <summary>
        /// Accumulates Integral and turns each full 1000 into one TotalScore point, keeping the
        /// remainder. For example, 800 plus 2500 gives 3300, op is 3, Integral becomes 300 and
        /// TotalScore rises by 3. A total below 1000 is left as it is, including a negative one
        /// after a negative sub.
        /// </summary>
        public void SetIntegral(int sub)
        {
            Integral += sub;
            if (Integral < 1000)
            {
                return;
            }
            var op = Integral / 1000;
            Integral -= 1000 * op;
            TotalScore += op;
        }
        public void SetVoucher(int sub)
        {
            Voucher += sub;
            if (Voucher < 0)
                Voucher = 0;
        }

        public void SetTotalScore(int sub)
        {
            TotalScore += sub;
            if (TotalScore < 0)
                TotalScore = 0;
        }
        
        public void SetRiskValue(int riskValue)
        {
            RiskValue += riskValue;
        }

        /// <summary>
        /// Gold may go negative, but not below -10000; for example, 500 plus -20000 ends at -10000.
        /// </summary>
        public void SetGold(long gold)
        {
            Gold += gold;
            if (Gold < -10000)
                Gold = -10000;
        }

        public void SetDiamond(long diamond)
        {
            Diamond += diamond;
            if (Diamond < 0)
                Diamond = 0;
        }

        /// <summary>
        /// Caps Death at 100 but has no floor, so negative input can take it below zero.
        /// </summary>
        public void SetDeathNum(int death)
        {
            Death += death;
            if (Death > 100)
                Death = 100;
        }

        /// <summary>
        /// Applies a signed count change to one item. Non-positive ids and a zero count are
        /// ignored. When a negative change leaves the count at or below zero, the entry is removed.
        /// For example, a count of 3 with num -5 becomes -2 and is removed, and an absent item with
        /// num -1 is added and then removed.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (itemId <= 0 || num == 0)
                return;

            if (ItemDic.ContainsKey(itemId))
                ItemDic[itemId] += num;
            else
                ItemDic.Add(itemId, num);
            if (num < 0 && ItemDic.ContainsKey(itemId) && ItemDic[itemId] <= 0)
                ItemDic.Remove(itemId);
        }

        /// <summary>
        /// Applies each entry through the single-item overload; null or empty input does nothing.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            if (dictionary == null || dictionary.Count <= 0) return;
            
            foreach (var pair in dictionary)
            {
                DicHandling(pair.Key, pair.Value);
            }
        }
        
        /// <summary>
        /// Returns 0 for an absent item, which also covers items that DicHandling removed after
        /// they were spent down.
        /// </summary>
        public int ItemCount(int itemId)
        {
            if (!ItemDic.ContainsKey(itemId)) 
                return 0;
            return ItemDic[itemId];
        }

        /// <summary>
        /// A new player starts with 2000 diamonds, TotalScore 100, the guide flag on and both
        /// pull-down flags on.
        /// </summary>
        public PlayerData()
        {
            MaxLayer = 1;
            Death = 0;
            Rp = 0;
            Voucher = 0;
            AllCostVoucher = 0;
            IsNeedGuide = true;
            Gold = 0;
            Diamond = 2000;
            IsFirstNineLayers = false;
            RiskValue = 0;
            IsPullDownLayerDiamond = true;
            IsPullDownRankGold = true;
            ItemDic = new Dictionary<int, int>();
            LastRewardTime = DateTime.Now;
            TotalScore = 100;
            Integral = 0;
        }
        /// <summary>
        /// Same defaults as the parameterless constructor, except that Voucher starts at the given
        /// value.
        /// </summary>
        public PlayerData(int voucher)
        {
            MaxLayer = 1;
            Death = 0;
            Rp = 0;
            Voucher = voucher;
            AllCostVoucher = 0;
            IsNeedGuide = true;
            Gold = 0;
            Diamond = 2000;
            IsFirstNineLayers = false;
            RiskValue = 0;
            IsPullDownLayerDiamond = true;
            IsPullDownRankGold = true;
            ItemDic = new Dictionary<int, int>();
            LastRewardTime = DateTime.Now;
            TotalScore = 100;
            Integral = 0;
        }
    }

    /// <summary>
    /// Daily attempt counters, each paired with its maximum. The constructor sets every counter and
    /// every maximum to 1.
    /// </summary>
    [MessagePackObject]
    public class Battle
    {
        // 门徒本每日挑战次数
        [Key(2)] public int LuMasterTimes { set; get; }
        // 门徒本每日最大挑战次数
        [Key(3)] public int MaxLuMasterTimes { set; get; }
        // 绿圈每日挑战次数
        [Key(4)] public int GreenCircleTimes { set; get; }
        // 绿圈每日最大挑战次数
        [Key(5)] public int MaxGreenCircleTimes { set; get; }
        // 竞技场每日挑战次数
        [Key(6)] public int ArenaTimes { set; get; }
        // 竞技场每日最大挑战次数
        [Key(7)] public int MaxArenaTimes { set; get; }
        // 是否是直接BOSS
        [Key(8)] public bool IsDirectBoss { set; get; }
        // 复活类型
        [Key(9)] public int ResurrectionType { set; get; }
        // 门券本挑战次数
        [Key(10)] public int TicketLimitTimes { set; get; }

        public Battle()
        {
            LuMasterTimes = MaxLuMasterTimes = 1;
            GreenCircleTimes = MaxGreenCircleTimes = 1;
            ArenaTimes = MaxArenaTimes = 1;
            IsDirectBoss = false;
            ResurrectionType = 0;
            TicketLimitTimes = 0;
        }
    }

    /// <summary>
    /// Runtime-only data. Only TimeQueue is initialised, so the other reference members,
    /// BossEndReward and Language, start null.
    /// </summary>
    public class PlayerIgnore
    {
        public bool IsGoingBoss { set; get; }
        public DateTime LastBossOverTime { set; get; }
        public DateTime LastClearTime { set; get; }
        public DateTime LastWaveOverTime { set; get; }
        public Queue<float> TimeQueue { set; get; }
        public BossEndResponse BossEndReward { set; get; }
        public int TxnIndex { set; get; }
        public string Language { get; set; }

        public PlayerIgnore()
        {
            TimeQueue = new Queue<float>();
        }
    }

    /// <summary>
    /// One tower's level, stat points, talents and skills. Points is the unallocated pool:
    /// AddPoints moves points from it into one of four stats, and the Wash methods move them back.
    /// </summary>
    [MessagePackObject]
    public class TowerAttr
    {
        [Key(1)] public int Level { get; set; }
        [Key(2)] public int Points { get; set; }
        [Key(3)] public int HpPoints { get; set; }
        [Key(4)] public int AtkPoints { get; set; }
        [Key(5)] public int SpeedPoints { get; set; }
        [Key(6)] public int RoundPoints { get; set; }
        [Key(7)] public int Hp { get; set; }
        [Key(8)] public double HpTalent { get; set; }
        [Key(9)] public double MaxHpTalent { get; set; }
        [Key(10)] public double AtkTalent { get; set; }
        [Key(11)] public double MaxAtkTalent { get; set; }
        [Key(12)] public double SpeedTalent { get; set; }
        [Key(13)] public double MaxSpeedTalent { get; set; }
        [Key(14)] public double RoundTalent { get; set; }
        [Key(15)] public double MaxRoundTalent { get; set; }
        [Key(16)] public int SlotNum { set; get; }
        [Key(17)] public int PeachHeart { set; get; }
        [Key(18)] public int Variation { set; get; }
        [Key(19)] public List<int> SkillList { set; get; }
        [Key(20)] public double Growth { set; get; }

        public bool IsHasSkillId(int skillId)
        {
            return SkillList.Contains(skillId);
        }

        /// <summary>
        /// The order is pool, Hp, Atk, Speed, Round; AddPoints returns the same order, and
        /// ToLevelUpArray uses it after Level.
        /// </summary>
        public int[] PointsArray()
        {
            return new[]
            {
                Points, HpPoints, AtkPoints,
                SpeedPoints, RoundPoints
            };
        }

        /// <summary>
        /// Takes points from the pool and adds them to the stat chosen by type, 1 to 4 for Hp, Atk,
        /// Speed and Round. The pool is reduced before the switch, so any other type lowers Points
        /// without crediting a stat.
        /// </summary>
        public int[] AddPoints(int type, int points)
        {
            Points -= points;
            switch (type)
            {
                case 1:
                    HpPoints += points;
                    break;
                case 2:
                    AtkPoints += points;
                    break;
                case 3:
                    SpeedPoints += points;
                    break;
                case 4:
                    RoundPoints += points;
                    break;
            }

            return new[]
            {
                Points, HpPoints, AtkPoints,
                SpeedPoints, RoundPoints
            };
        }
        
        /// <summary>
        /// Each level adds 4 to the pool and 1 to each of the four stats, so 8 points in total.
        /// </summary>
        public void LevelUp()
        {
            Level++;
            Points += 4;
            HpPoints += 1;
            AtkPoints += 1;
            SpeedPoints += 1;
            RoundPoints += 1;
        }

        public int[] ToLevelUpArray()
        {
            return new[]
            {
                Level, Points, HpPoints, AtkPoints,
                SpeedPoints, RoundPoints,
            };
        }

        /// <summary>
        /// Moves HpTalent by a fraction of the remaining gap to its maximum and clamps it there.
        /// For example, 1.0 with a maximum of 1.5 and addition 0.2 gives 1.0 + 0.5 × 0.2 = 1.1, and
        /// an addition of 1 or more lands on the maximum. The Atk, Speed and Round versions follow
        /// the same rule.
        /// </summary>
        public double AddHpTalent(float addition)
        {
            HpTalent += (MaxHpTalent - HpTalent) * addition;
            if (HpTalent >= MaxHpTalent)
            {
                HpTalent = MaxHpTalent;
            }
            return HpTalent;
        }

        public double AddAtkTalent(float addition)
        {
            AtkTalent += (MaxAtkTalent - AtkTalent) * addition;
            if (AtkTalent >= MaxAtkTalent)
            {
                AtkTalent = MaxAtkTalent;
            }
            return AtkTalent;
        }

        public double AddSpeedTalent(float addition)
        {
            SpeedTalent += (MaxSpeedTalent - SpeedTalent) * addition;
            if (SpeedTalent >= MaxSpeedTalent)
            {
                SpeedTalent = MaxSpeedTalent;
            }
            return SpeedTalent;
        }

        public double AddRoundTalent(float addition)
        {
            RoundTalent += (MaxRoundTalent - RoundTalent) * addition;
            if (RoundTalent >= MaxRoundTalent)
            {
                RoundTalent = MaxRoundTalent;
            }
            return RoundTalent;
        }

        /// <summary>
        /// Refunds Hp points to the pool according to the item id. The first pair of ids refunds
        /// one point, the second pair up to 50 and the third pair all of them; any other id changes
        /// nothing. Returns Points and HpPoints. The Atk, Speed and Round Wash methods apply the
        /// same rules to their own stat.
        /// </summary>
        public int[] WashHpPoints(int itemId)
        {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    // The post-decrement keeps the old value in op. If the stat was already 0, it
                    // drops to -1 and is reset to 0, and an op of 0 refunds nothing.
                    var op = HpPoints--;
                    if (HpPoints < 0)
                        HpPoints = 0;
                    Points += op > 0 ? 1 : 0;
                    break;
                case 500052:
                case 500057:
                    // For example, 30 Hp points refunds 30 and leaves 0, while 80 refunds 50 and
                    // leaves 30.
                    if (HpPoints - 50 >= 0)
                    {
                        Points += 50;
                        HpPoints -= 50;
                    }
                    else
                    {
                        Points += HpPoints;
                        HpPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += HpPoints;
                    HpPoints = 0;
                    break;
            }

            return new[] {Points, HpPoints};
        }

        public int[] WashAtkPoints(int itemId)
        {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    var op = AtkPoints--;
                    if (AtkPoints < 0)
                        AtkPoints = 0;
                    Points += op > 0 ? 1 : 0;
                    break;
                case 500052:
                case 500057:
                    if (AtkPoints - 50 >= 0)
                    {
                        Points += 50;
                        AtkPoints -= 50;
                    }
                    else
                    {
                        Points += AtkPoints;
                        AtkPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += AtkPoints;
                    AtkPoints = 0;
                    break;
            }

            return new[] {Points, AtkPoints};
        }

        public int[] WashSpeedPoints(int itemId)
        {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    var op = SpeedPoints--;
                    if (SpeedPoints < 0)
                        SpeedPoints = 0;
                    Points += op > 0 ? 1 : 0;
                    break;
                case 500052:
                case 500057:
                    if (SpeedPoints - 50 >= 0)
                    {
                        Points += 50;
                        SpeedPoints -= 50;
                    }
                    else
                    {
                        Points += SpeedPoints;
                        SpeedPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += SpeedPoints;
                    SpeedPoints = 0;
                    break;
            }

            return new[] {Points, SpeedPoints};
        }

        public int[] WashRoundPoints(int itemId)
        {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    var op = RoundPoints--;
                    if (RoundPoints < 0)
                        RoundPoints = 0;
                    Points += op > 0 ? 1 : 0;
                    break;
                case 500052:
                case 500057:
                    if (RoundPoints - 50 >= 0)
                    {
                        Points += 50;
                        RoundPoints -= 50;
                    }
                    else
                    {
                        Points += RoundPoints;
                        RoundPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += RoundPoints;
                    RoundPoints = 0;
                    break;
            }

            return new[] {Points, RoundPoints};
        }

        /// <summary>
        /// Default tower: level 1 with one unallocated point, each talent at 1.0 out of a 1.5
        /// maximum, three slots, no skills and growth 0.75.
        /// </summary>
        public TowerAttr()
        {
            Level = 1;
            Points = 1;
            HpPoints = 0;
            AtkPoints = 0;
            SpeedPoints = 0;
            RoundPoints = 0;
            Hp = 999;
            HpTalent = 1.0;
            MaxHpTalent = 1.5;
            AtkTalent = 1.0;
            MaxAtkTalent = 1.5;
            SpeedTalent = 1.0;
            MaxSpeedTalent = 1.5;
            RoundTalent = 1.0;
            MaxRoundTalent = 1.5;
            SlotNum = 3;
            PeachHeart = 3;
            Variation = 0;
            SkillList = new List<int>();
            Growth = 0.75;
        }
    }
}
