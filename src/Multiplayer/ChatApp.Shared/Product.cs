/*
 * Shop product stored in MongoDB and sent through MessagePack, with amount, item, sale and
 * remaining counts, original and current prices, purchase limit, expiry and visibility.
 */
using System;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class Product : MongoId
    {
        [Key(0)]
        public int Amount { set; get; }
        [Key(1)]
        public int ItemId { set; get; }
        [Key(2)]
        public int SaleNum { set; get; }
        [Key(3)]
        public int LeftNum { set; get; }
        [Key(4)]
        public int OriginalPrice { set; get; }
        [Key(5)]
        public int CurrentPrice { set; get; }
        [Key(6)]
        public int LimitTimes { set; get; }
        /// <summary>
        /// The MongoDB driver returns this date as local time rather than UTC when it is read back.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        [Key(7)]
        public DateTime ExpireDate { set; get; }
        [Key(8)]
        public bool IsShow { set; get; }
    }
}
