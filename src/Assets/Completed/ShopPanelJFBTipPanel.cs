/*
 * Fills a shop purchase tip panel for one JFGood. UpdateTipInfo looks up the item's title and
 * description, stores its unit price with a quantity of one, and writes both unit and total price
 * through Utils.将数字转化kmb进. Start formats whatever prices are already stored, shows the quantity as
 * zero and hooks the three buttons.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelJFBTipPanel : MonoBehaviour
{
    public Text titleText;
    public Text content;
    private int singlePrice;
    public Text singlePriceText;
    private int TotalPrice;
    public Text TotalPriceText; 
    public Text numText;
    public Button reduceBtn;
    public Button addBtn;
    public Button buyBtn;
    private int num;
    // Start is called before the first frame update
    void Start()
    {
        singlePriceText.text = Utils.将数字转化kmb进(singlePrice);
        TotalPriceText.text = Utils.将数字转化kmb进(TotalPrice);
        num = 0;
        numText.text = num.ToString();
        reduceBtn.onClick.AddListener(() =>
        {
            
        });
        addBtn.onClick.AddListener(() =>
        {
            
        });
        buyBtn.onClick.AddListener(() =>
        {
            
        });
    }
    
    public void UpdateTipInfo(JFGood info)
    {
        // The lookup returns the name at index 0 and the description at index 1.
        var str = GameData.GetIteamNameAndDesc(info.itemID);
        titleText.text = str[0];
        content.text = str[1];
        num = 1;
        singlePrice = info.price;
        singlePriceText.text = Utils.将数字转化kmb进(singlePrice);
       // Since num was just set to 1, the total equals the unit price; a price of 250 gives a
       // total of 250.
       TotalPrice = singlePrice * num;
       
       TotalPriceText.text = Utils.将数字转化kmb进(TotalPrice);
    }
}
