/*
 * Plain item record with id, rarity, type, count and bangd fields.
 */
using ATM;
using ChatApp.Shared;
namespace ATM
{
    public class IteamInfo
    {
        public int id;
        public int rarity;
        public int type;
        public int count;
        public int bangd;
    }
}
