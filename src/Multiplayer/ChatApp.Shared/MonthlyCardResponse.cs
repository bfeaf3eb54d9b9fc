/*
 * Reply describing a monthly card: whether it is valid, its start and end times, whether the
 * reward was taken, the charge state and the granted amounts.
 */
using System;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class MonthlyCardResponse
    {
        [Key(0)] public int Result;
        [Key(1)] public bool IsValid;
        [Key(2)] public int MovieTicket;
        [Key(3)] public int MagicStone;
        [Key(4)] public DateTime StartTime;
        [Key(5)] public DateTime EndTime;
        [Key(6)] public bool IsGetRewards;
        [Key(7)] public ChargeState ChargeState;
        [Key(8)] public int Gold;
        [Key(9)] public long AllGold;
        /// <summary>
        /// Both times start at the same local DateTime.Now, so the window is empty until a caller
        /// sets them.
        /// </summary>
        public MonthlyCardResponse()
        {
            Result = 0;
            IsValid = false;
            MovieTicket = 0;
            MagicStone = 0;
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
            IsGetRewards = false;
            ChargeState = ChargeState.NoCharge;
            Gold = 0;
            AllGold = 0;
        }
    }
}
