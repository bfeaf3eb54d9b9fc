/*
 * Result code, view days and view count, and voucher and movie ticket amounts, serialized by
 * MessagePack key.
 */
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class PangolinEndResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int ViewDays { set; get; }
        [Key(2)] public int Views { set; get; }
        [Key(3)] public int Voucher { set; get; }
        [Key(4)] public int GetVoucher { set; get; }
        [Key(5)] public int MovieTicket { set; get; }
    }
}
