/*
 * Reply for an exchange request, carrying a result code, the updated currency and attempt counts,
 * and the items granted. Granted items accumulate in ItemDic through the two DicHandling
 * overloads.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class ExchangeResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int Gold { set; get; }
        [Key(2)] public int LuMasterTimes { set; get; }
        [Key(3)] public int GreenCircleTimes { set; get; }
        [Key(4)] public Dictionary<int, int> ItemDic { get; set; }
        [Key(5)] public int Voucher { set; get; }
        [Key(6)] public long Diamond { set; get; }
        [Key(7)] public int GetDiamond { set; get; }
        [Key(8)] public int ArenaTimes { set; get; }
        [Key(9)] public int AllCostVoucher { get; set; }
        public ExchangeResponse()
        {
            ItemDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// Adds num to the item's count and creates the entry if it is absent. A non-positive id or
        /// count is skipped, so the dictionary only ever gains positive amounts.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (itemId <= 0 || num <= 0)
                return;

            if (ItemDic.ContainsKey(itemId))
                ItemDic[itemId] += num;
            else
                ItemDic.Add(itemId, num);
        }

        /// <summary>
        /// Merges a reward table scaled by multiple; for example {7: 2} with multiple 3 adds 6 to
        /// item 7. A multiple of 0 or less makes every product non-positive, so nothing is added,
        /// and null or empty input is ignored.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary, int multiple)
        {
            if (dictionary == null || dictionary.Count <= 0) return;
            
            foreach (var pair in dictionary)
            {
                DicHandling(pair.Key, pair.Value * multiple);
            }
        }
    }
}
