/*
 * Defines plain data holders for market items, buy or list requests and pages of items, plus a row
 * behaviour that shows an item's name coloured by rarity, its current price and its percentage
 * change against today's price. When the row's Toggle turns on, it writes the item's id, its
 * _fileID and default values into the MarketPanelPageVersion singleton and then asks it to redraw
 * the info panel. UpdateMarketIteamInfo has to run before the toggle is turned on, because the
 * listener reads the info stored there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarketIteamInfo
{
    public int id;          // 道具ID
    public string name;     
    public float currentPrice;
    public int rarity;  // 稀有度
    public string info;
    public float todayPrice;


}
public class MarketSendInfo
{    
    public int iteamID;
    public int type;    //  1-购买  2-上架
    public int count; // 上架数量或者购买数量


}
public class MarketPageIteams
{
    public List<MarketIteamInfo> iteams = new List<MarketIteamInfo>();

}


public class MarketIteam : MonoBehaviour
{
    /// <summary>
    /// Set by UpdateMarketIteamInfo and null until then.
    /// </summary>
    private MarketIteamInfo _marketIteamInfo;
    public Text _name;
    public Text _price;
    public Text _changeInfo;
    public int _fileID;
    private void Start()
    {
        transform.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
        {         
            // Only turning the toggle on does anything; turning it off, for example when another
            // toggle in a group is chosen, does nothing.
            if (value)
            {
                MarketPanelPageVersion.Instance.selectIteamID = _marketIteamInfo.id;
                // All these fields are set before UpdateIteamInfoPanelAllInfo, so the redraw sees
                // the new item with its count reset to 1 and the max-number panel hidden.
                MarketPanelPageVersion.Instance.InfoPanelType = 1;
                MarketPanelPageVersion.Instance.fileID = _fileID;
                MarketPanelPageVersion.Instance.iteamCount = 1;
                MarketPanelPageVersion.Instance.maxNumPanel.gameObject.SetActive(false);
                MarketPanelPageVersion.Instance.UpdateIteamInfoPanelAllInfo();
            }

        });
    }

    public void UpdateMarketIteamInfo(MarketIteamInfo marketIteamInfo)
    {
        _marketIteamInfo = marketIteamInfo;

        // Rarity 1, 2 and 3 give dark blue, dark magenta and red names; any other value shows the
        // placeholder text instead of the name.
        switch (marketIteamInfo.rarity)
        {
            case 1:
                _name.text = "<color=#00008bff>" + marketIteamInfo.name + "</color>" +" ";
                break;

            case 2:
                _name.text = "<color=#8b008bff>" + marketIteamInfo.name + "</color>" + " ";
                break;

            case 3:
                _name.text = "<color=#FF0000ff>" + marketIteamInfo.name + "</color>" + " ";
                break;

            default:
                _name.text = "暂无数据";
                break;
        }


         // The price is shown for every rarity, including unknown ones.
         UpdatePrice(marketIteamInfo.todayPrice, marketIteamInfo.currentPrice);     
    }

    public void UpdatePrice(float todayPrice, float currentPrice)
    {
        // F2 shows the price with two decimals, so 12.345 becomes 12.35.
        _price.text = currentPrice.ToString("F2");

        // This is the change as a fraction of today's price: today 10 and current 12 give 0.2,
        // shown as 20.00% in red. Float division by a todayPrice of 0 gives Infinity, which shows
        // red, or NaN, which fails both tests and shows blue.
        float changeNum = (currentPrice - todayPrice) / todayPrice;

        // Changes within ±0.0001, which is ±0.01%, count as unchanged and show black; rises show
        // red and falls show blue.
        if (changeNum > 0.0001)
        {
            _changeInfo.text = (changeNum * 100).ToString("F2") + "%";
            _changeInfo.color = Color.red;
        }
        else if (changeNum <= 0.0001 && changeNum >= -0.0001)
        {
            _changeInfo.text = (changeNum * 100).ToString("F2") + "%";
            _changeInfo.color = Color.black;
        }
        else
        {
            _changeInfo.text = (changeNum * 100).ToString("F2") + "%";
            _changeInfo.color = Color.blue;
        }
    }
}
