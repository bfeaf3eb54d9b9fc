/*
 * Shared enums for bundle currency kinds, player status and charge state, used by both client and
 * server code.
 */
using System;

namespace ChatApp.Shared
{
    public enum BundleCurrencyType
    {
        None,
        Coin,
        Diamond,
        Voucher,
        Charge,
    }

    [Flags]
    public enum PlayerStatus
    {
        /// <summary>
        /// Normal is zero, so a default PlayerStatus reads as Normal.
        /// </summary>
        Normal =  0,
        Freeze =  1,
    }

    [Flags]
    public enum ChargeState
    {
        NoCharge = 1,
        ChargeSuccess = 2,
        ChargeOver = 3,
    }
}
