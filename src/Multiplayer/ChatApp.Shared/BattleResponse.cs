/*
 * Reply types for battle, dungeon, arena and turntable results. MessagePack serializes them as
 * arrays indexed by each Key number. Changing, reusing or reordering a Key breaks compatibility
 * with the peer that reads them. Collection and string properties start non-null on newly built
 * objects.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class WaveResponse
    {
        /// <summary>
        /// Keys here start at 1, so MessagePack writes a nil at position 0 of the array.
        /// </summary>
        [Key(1)] public int Result { set; get; }
        [Key(2)] public long Gold { set; get; }
        /// <summary>
        /// GetGold is an int here but a long in BossEndResponse and LuMasterResponse.
        /// </summary>
        [Key(3)] public int GetGold { set; get; }
        [Key(4)] public int ItemId { set; get; }
    }

    [MessagePackObject]
    public class BossEndResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int Layer { set; get; }
        [Key(2)] public int FhbAmount { set; get; }
        [Key(3)] public long Gold { set; get; }
        [Key(4)] public long Diamond { set; get; }
        [Key(5)] public long GetGold { set; get; }
        [Key(6)] public long GetDiamond { set; get; }
        [Key(7)] public string CodeStr { set; get; } = string.Empty;
        [Key(8)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    // 门徒本
    [MessagePackObject]
    public class LuMasterResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int LuMasterTimes { set; get; }
        [Key(2)] public long GetGold { set; get; }
        [Key(3)] public long Gold { set; get; }
        [Key(4)] public long GetDiamond { set; get; }
        [Key(5)] public long Diamond { set; get; }
        [Key(6)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    // 绿圈
    [MessagePackObject]
    public class GreenCircleResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int GreenCircleTimes { set; get; }
        [Key(2)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    [MessagePackObject]
    public class ClearResponse
    {
        [Key(0)] public int Result { set; get; }
    }

    // 竞技场
    [MessagePackObject]
    public class BattleResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int RankPoint { set; get; }
    }

    // 转盘
    [MessagePackObject]
    public class BetResponse
    {
        /// <summary>
        /// SelectIdList starts empty, not null, when the object is constructed.
        /// </summary>
        [Key(0)] public int PerformanceType { set; get; }
        [Key(1)] public List<int> SelectIdList { set; get; } = new List<int>();
        [Key(2)] public int TotalScore { set; get; }
    }
}
