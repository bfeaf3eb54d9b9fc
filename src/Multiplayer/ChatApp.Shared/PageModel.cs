/*
 * One page of a paged player listing: the total, next and previous flags, page index and size,
 * page count, and the players on the page, with the list created empty.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class PageModel
    {
        [Key(0)] public int Total { set; get; }
        [Key(1)] public bool HasNext { set; get; }
        [Key(2)] public bool HasPrev { set; get; }
        [Key(3)] public int PageIndex { set; get; }
        [Key(4)] public int PageSize { set; get; }
        [Key(5)] public int TotalPage { set; get; }
        [Key(6)] public List<Player> Players { set; get; }

        public PageModel()
        {
            Players = new List<Player>();
        }
    }
}
