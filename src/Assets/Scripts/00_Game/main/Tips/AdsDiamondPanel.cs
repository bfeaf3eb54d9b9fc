/*
 * Shows ad reward ranges as "min ~ max" for diamonds and coins. The ranges come from ATMTools
 * using DF.playerData.AdsTimes when DF.XHQ_1网络_2单机 is 1, and using 1 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsDiamondPanel : MonoBehaviour
{
    public int num;
    public Text diamondNumtext;
    public Text coinNumText;
    void Start()
    {
        UpdateDiamondAndCoinNum();
    }
    public void UpdateDiamondAndCoinNum()
    {
        int temp = 1;
        if (DF.XHQ_1网络_2单机 == 1)
        {
            temp = DF.playerData.AdsTimes;
        }
        int[] diamondNum = ATM.ATMTools.DiamondNumRangADS(temp);
        int[] coinNum = ATM.ATMTools.CoinNumRangeADS(temp);
        diamondNumtext.text = diamondNum[0] + " ~ " + diamondNum[1];
        coinNumText.text = coinNum[0] + " ~ " + coinNum[1];
    }
}
