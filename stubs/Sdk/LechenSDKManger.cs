// Stand-in for the Lechen billing SDK: Pay answers unpaid; an order is paid only when a test calls MarkPaid, and the game-server stand-in reads PaidOrders in VerifyTxn/Verify*.
using System.Collections.Generic;
using UnityEngine;

public class LechenSDKManger
{
    public static LechenSDKManger instance = new LechenSDKManger();

    // paid order ids (OrderResponse.ExtraInfo); lock it when reading from another thread
    public static readonly HashSet<string> PaidOrders = new HashSet<string>();

    // order id of the last Pay call
    public string lastOrderId;

    public void Pay(string productId, string productName, int count, int amount, string productDesc, string extraInfo)
    {
        lastOrderId = extraInfo;
        Debug.Log("LechenSDK Pay " + productId + " x" + count + " amount " + amount + " order " + extraInfo + ": unpaid");
        GameManager.Instance.LeChenPay(0);
    }

    public void MarkPaid(string orderId)
    {
        lock (PaidOrders)
        {
            PaidOrders.Add(orderId);
        }
        GameManager.Instance.LeChenPay(1);
    }
}
