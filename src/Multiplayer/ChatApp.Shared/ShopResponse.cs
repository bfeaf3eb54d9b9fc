/*
 * Reply and data types for the shop, payments, tokens, redeem codes, trading, the library and the
 * lottery. They are serialized by MessagePack at their Key positions, so changing a Key breaks
 * compatibility with the other side. Lists, dictionaries and arrays start empty on new objects
 * instead of null.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class BundleResponse
    {
        [Key(0)] public int Id { set; get; }
        [Key(1)] public int BundleType { set; get; }
        [Key(2)] public int DiamondCost { set; get; }
        [Key(3)] public int VoucherCost { set; get; }
        /// <summary>
        /// RewardTypes and RewardNums both start as empty arrays.
        /// </summary>
        [Key(4)] public int[] RewardTypes { set; get; } = new int[0];
        [Key(5)] public int[] RewardNums { set; get; } = new int[0];
    }

    [MessagePackObject]
    public class ConvertResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public long Diamond { set; get; }
        [Key(2)] public long Voucher { set; get; }
        [Key(3)] public long AllCostVoucher { set; get; }
    }

    [MessagePackObject]
    public class ProductResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public long Diamond { set; get; }
    }

    [MessagePackObject]
    public class VerifyRechargeResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public long MagicStone { set; get; }
        /// <summary>
        /// Defaults to ChargeState.NoCharge when no value is set.
        /// </summary>
        [Key(2)] public ChargeState ChargeState { set; get; } = ChargeState.NoCharge;
    }

    // 将军令
    [MessagePackObject]
    public class GeneralTokenResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public bool IsValid { set; get; }
        [Key(2)] public ChargeState ChargeState { set; get; } = ChargeState.NoCharge;
        [Key(3)] public List<int> OnSteps { set; get; } = new List<int>();
        [Key(4)] public List<int> OffSteps { set; get; } = new List<int>();
        [Key(5)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    // 激活码
    [MessagePackObject]
    public class CodeResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public long Gold { set; get; }
        [Key(2)] public long Diamond { set; get; }
        [Key(3)] public int Layers { set; get; }
        [Key(4)] public Dictionary<int, int> ItemDic { set; get; } = new Dictionary<int, int>();
    }

    // 交易所
    [MessagePackObject]
    public class TradeData
    {
        [Key(0)] public int ItemId { set; get; }
        /// <summary>
        /// Prices are floats, unlike the long currency totals elsewhere in this file.
        /// </summary>
        [Key(1)] public float CurPrice { set; get; }
        [Key(2)] public float TodayPrice { set; get; }
    }

    // 藏经阁
    [MessagePackObject]
    public class LibraryResponse
    {
        [Key(0)] public int LibraryTimes { set; get; }
        [Key(1)] public List<PurchaseHistory> PurchaseHistoryList { set; get; } = new List<PurchaseHistory>();
    }

    [MessagePackObject]
    public class PurchaseHistory
    {
        /// <summary>
        /// Index is a long, matching the long id that lottery requests pass.
        /// </summary>
        [Key(0)] public long Index { set; get; }
        [Key(1)] public List<int> Books { set; get; } = new List<int>();
        /// <summary>
        /// Status is a bare int whose values are not defined in this file.
        /// </summary>
        [Key(2)] public int Status { set; get; }
    }

    [MessagePackObject]
    public class LotteryResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int Type { set; get; }
        [Key(2)] public int GetVoucher { set; get; }
        [Key(3)] public long Voucher { set; get; }
    }
}
