/*
 * Recharge reply holding a result code, granted items, coin and total amounts, the charge state
 * and a step list. Items merge into ItemDic through DicHandling.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class RechargeResponse
    {
        [Key(0)] public int Result;
        [Key(1)] public Dictionary<int, int> ItemDic;
        [Key(2)] public int Coin;
        [Key(3)] public int Total;
        [Key(4)] public ChargeState ChargeState;
        [Key(5)] public List<int> Steps;

        /// <summary>
        /// Applies no filtering: any id and any count, zero or negative included, is added, so an
        /// entry can shrink or go negative.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (ItemDic.ContainsKey(itemId))
                ItemDic[itemId] += num;
            else
                ItemDic.Add(itemId, num);
        }

        /// <summary>
        /// dictionary must not be null, since foreach over null throws NullReferenceException. Each
        /// pair is passed unscaled to the single-item overload.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            foreach (var pair in dictionary)
            {
                DicHandling(pair.Key, pair.Value);
            }
        }
        
        public RechargeResponse()
        {
            Result = 0;
            ItemDic = new Dictionary<int, int>();
            Coin = 0;
            Total = 0;
            ChargeState = ChargeState.NoCharge;
            Steps = new List<int>();
        }
    }
}
