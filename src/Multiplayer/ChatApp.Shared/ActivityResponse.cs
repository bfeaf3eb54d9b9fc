/*
 * Reply types for activity screens. MessagePack writes each property at its Key position, so both
 * sides must use the same numbers.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    // 萌新
    [MessagePackObject]
    public class InitCuteNewResponse
    {
        [Key(0)] public int Days { set; get; }
        [Key(1)] public List<int> RewardList { set; get; } = new List<int>();
    }

    [MessagePackObject]
    public class CuteNewResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    // 看广告
    [MessagePackObject]
    public class InitPangolinResponse
    {
        [Key(0)] public int Views { set; get; }
        [Key(1)] public int ViewDays { set; get; }
        [Key(2)] public List<int> Rewarded { set; get; } = new List<int>();
    }
}
