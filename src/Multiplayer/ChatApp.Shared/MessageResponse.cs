/*
 * Chat and broadcast reply types, plus the tower snapshot that a chat message can carry. All are
 * serialized by MessagePack at their Key positions.
 */
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class MessageResponse
    {
        [Key(0)] public int Type { set; get; }
        [Key(1)] public string Nickname { set; get; }
        [Key(2)] public string Message { set; get; }
        [Key(3)] public int VipLevel { set; get; }
        /// <summary>
        /// Has no initializer, so messages that do not show a tower leave it null.
        /// </summary>
        [Key(4)] public TowerCase TowerCase { set; get; }
    }

    [MessagePackObject]
    public class BroadcastResponse
    {
        [Key(0)] public int Type { set; get; }
        [Key(1)] public int Sub { set; get; }
        [Key(2)] public string Nickname { set; get; }
    }

    // 聊天里展示的塔
    [MessagePackObject]
    public class TowerCase
    {
        [Key(0)] public int Type { set; get; }
        /// <summary>
        /// The talent fields come in pairs, each current value followed by its maximum at the next
        /// Key.
        /// </summary>
        [Key(1)] public double HpTalent { set; get; }
        [Key(2)] public double MaxHpTalent { set; get; }
        [Key(3)] public double AtkTalent { set; get; }
        [Key(4)] public double MaxAtkTalent { set; get; }
        [Key(5)] public double SpeedTalent { set; get; }
        [Key(6)] public double MaxSpeedTalent { set; get; }
        [Key(7)] public double RoundTalent { set; get; }
        [Key(8)] public double MaxRoundTalent { set; get; }
        [Key(9)] public int SlotNum { set; get; }
        [Key(10)] public int PeachHeart { set; get; }
        [Key(11)] public int Variation { set; get; }
    }

    /// <summary>
    /// Has no members, so it carries no data.
    /// </summary>
    [MessagePackObject]
    public struct BanStruct
    {
    }
}
