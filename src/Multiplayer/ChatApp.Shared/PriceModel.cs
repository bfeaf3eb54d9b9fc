/*
 * Three float price values, serialized by MessagePack key.
 */
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class PriceModel
    {
        [Key(0)]
        public float Price { get; set; }
        [Key(1)]
        public float CurPrice { get; set; }
        [Key(2)]
        public float TodayPrice { get; set; }
    }
}
