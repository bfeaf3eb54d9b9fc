/*
 * Shows a commodity's price in a rich-text label, and on a button click logs its type and info and
 * opens a message box made of localized text 330 followed by the info.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 本地拥有的商品信息，只保存当前玩家获得的商品信息
/// </summary>
public class LocalCommodity : MonoBehaviour
{
    public CommodityType type;//商品种类
    public string info;//商品详细信息
    public string price;//商品价格
    public Button select;
    public Text priceText;

    private void Awake()
    {
        // This runs in Awake, so the label shows the price as set before the object wakes, and
        // later changes to price are not shown.
        priceText.text = $"定价: " +$"<size=25><color=#90EE90><b>{price}</b></color></size>";
    }
    void Start()
    {
        select.onClick.AddListener(() =>
        {
            Debug.Log($"type:{type}" + "info:" + info);
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(330) + info +" ? ", 40, 1 );
        });
    }

}
