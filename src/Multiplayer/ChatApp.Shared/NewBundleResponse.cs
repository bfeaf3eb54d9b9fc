/*
 * Lists purchasable bundles. NewBundleResponse carries a result code, a refresh time, per-bundle
 * limits and the bundles themselves. Each NewBundleData holds its price, currency type and
 * contents, and the class is also stored in MongoDB, where its item dictionary is written as
 * arrays of key-value pairs. Contents accumulate through DicHandling.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.Options;

namespace ChatApp.Shared
{
    #region --新礼包本--
    [MessagePackObject]
    public class NewBundleResponse
    {
        [Key(0)] public int Result;
        [Key(1)] public DateTime RefreshTime;
        [Key(2)] public List<int> BundleLimits;
        [Key(3)] public List<NewBundleData> BundleData;
        [Key(4)] public ChargeState ChargeState;

        /// <summary>
        /// Result starts at 1 here, while the exchange and recharge responses leave it at 0.
        /// </summary>
        public NewBundleResponse()
        {
            Result = 1;
            RefreshTime = DateTime.Now;
            BundleLimits = new List<int>();
            BundleData = new List<NewBundleData>();
            ChargeState = ChargeState.NoCharge;
        }
    }

    [MessagePackObject]
    public class NewBundleData
    {
        [Key(0)] public int Id;
        [Key(1)] public string Name;
        [Key(2)] public BundleCurrencyType CurrencyType;
        [Key(3)] public int Amount;
        [Key(4)] public int MovieTicket;
        [Key(5)] [BsonDictionaryOptions(DictionaryRepresentation.ArrayOfArrays)] public Dictionary<int, int> ItemDic;
        [Key(6)] public int Multiple;
        public NewBundleData()
        {
            Id = 0;
            Name = string.Empty;
            CurrencyType = BundleCurrencyType.None;
            Amount = 0;
            ItemDic = new Dictionary<int, int>();
            MovieTicket = 0;
            Multiple = 1;
        }
        
        
        /// <summary>
        /// Only the count is checked: with a positive num, any item id is accepted, including zero
        /// or negative ones.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (num <= 0) return;
            if (ItemDic.ContainsKey(itemId))
                ItemDic[itemId] += num;
            else
                ItemDic.Add(itemId, num);
        }

        /// <summary>
        /// There is no null guard, so dictionary must not be null. Counts pass through unscaled,
        /// because Multiple is not applied here.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            foreach (var pair in dictionary)
            {
                DicHandling(pair.Key, pair.Value);
            }
        }
    }
    
    #endregion
}
