/*
 * Displays one purchasable gift package and asks for confirmation before buying it. UpdateGiftData
 * stores the KacData and fills the name, price and introduction labels. The click handler later
 * reads that stored data, so UpdateGiftData must run before the button is pressed.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZendaNix;

public class ActivitiesGift : MonoBehaviour
{
    public Text giftName;              // 礼包名称
    public Text Price;           // 礼包价格
    public Text info;            // 礼包简介
    public Text time;            // 购买时间
    public Button btn;          // 购买按钮

    private KacData data;

    void Start()
    {
        // Builds the confirmation text from the gift name in bold light green, the localized price
        // line and the introduction, then passes the same KacData to the message box as its
        // payload.
        btn.onClick.AddListener(delegate ()
        {
            // 购买该礼包

            string text = TextDataManger.Instance.LocalLanguageDesc(1) + " <color=#90EE90><b>" + data.Name + "</b></color>  ? \n" +
                          TextDataManger.Instance.LocalLanguageDesc(0) +" : " + TextDataManger.Instance.LocalLanguageDesc(225) +
                          " " + data.Price + "\n" + TextDataManger.Instance.LocalLanguageDesc(226) + data.introduce;

            GameManager.Instance.OpenMessageBox(text, TipsEnum.活动商品, 1, "购买礼包", data);
        });
    }

    public void UpdateGiftData(KacData infodata)
    {
        data = infodata;
        giftName.text = infodata.Name;
        Price.text = TextDataManger.Instance.LocalLanguageDesc(225) +" "+infodata.Price;
        info.text = infodata.introduce;
    }
}
