/*
 * Reply types for login, periodic counter updates, rewards and per-system open conditions. They
 * are serialized by MessagePack at their Key positions, so those numbers must match the other
 * side.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class LoginResponse
    {
        [Key(0)] public int Result { set; get; }
        /// <summary>
        /// Player has no initializer, so it stays null unless it is set or deserialized.
        /// </summary>
        [Key(1)] public Player Player { set; get; }
    }

    [MessagePackObject]
    public class UpdateResponse
    {
        [Key(0)] public int LuMasterTimes { set; get; }
        [Key(1)] public int GreenCircleTimes { set; get; }
        [Key(2)] public int ArenaTimes { set; get; }
        [Key(3)] public int TicketLimitTimes { set; get; }
        [Key(4)] public int LibraryTimes { set; get; }
        [Key(5)] public bool IsPullDownLayerDiamond { set; get; }
        [Key(6)] public bool IsPullDownRankGold { set; get; }
    }

    [MessagePackObject]
    public class RewardResponse
    {
        [Key(0)] public long Gold { set; get; }
        [Key(1)] public long GetGold { set; get; }
        [Key(2)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    // 各系统界面打开的条件: 层数与VIP等级
    [MessagePackObject]
    public class GameConfig
    {
        [Key(0)] public OpenCondition Activity { set; get; } = new OpenCondition();
        [Key(1)] public OpenCondition Market { set; get; } = new OpenCondition();
        [Key(2)] public OpenCondition Shop { set; get; } = new OpenCondition();
        [Key(3)] public OpenCondition FuBen { set; get; } = new OpenCondition();
        [Key(4)] public OpenCondition XinMo { set; get; } = new OpenCondition();
        [Key(5)] public OpenCondition Cjg { set; get; } = new OpenCondition();
        [Key(6)] public OpenCondition Xhq { set; get; } = new OpenCondition();
        [Key(7)] public OpenCondition LuMaster { set; get; } = new OpenCondition();
        [Key(8)] public OpenCondition Jjc { set; get; } = new OpenCondition();
        [Key(9)] public OpenCondition Rank { set; get; } = new OpenCondition();
    }

    /// <summary>
    /// Pairs a required layer with a required VIP level; both default to 0.
    /// </summary>
    [MessagePackObject]
    public class OpenCondition
    {
        [Key(0)] public int Layer { set; get; }
        [Key(1)] public int VipLevel { set; get; }
    }
}
