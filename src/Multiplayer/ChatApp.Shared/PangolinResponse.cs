/*
 * Reply listing rewarded entries and the items granted. Items are merged into ItemDic only through
 * the public dictionary overload.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class PangolinResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public List<int> Rewarded { set; get; }
        [Key(2)] public Dictionary<int, int> ItemDic { get; set; }

        /// <summary>
        /// This helper is private, so callers add items only by passing a whole dictionary.
        /// Non-positive ids or counts are skipped.
        /// </summary>
        private void DicHandling(int itemId, int num)
        {
            if (itemId <= 0 || num <= 0)
                return;

            if (ItemDic.ContainsKey(itemId))
                ItemDic[itemId] += num;
            else
                ItemDic.Add(itemId, num);
        }

        /// <summary>
        /// Null or empty input does nothing; each pair goes through the filtered helper.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            if (dictionary == null || dictionary.Count <= 0) return;
            
            foreach (var pair in dictionary)
            {
                DicHandling(pair.Key, pair.Value);
            }
        }
        
        public PangolinResponse()
        {
            Rewarded = new List<int>();
            ItemDic = new Dictionary<int, int>();
        }
    }
}
