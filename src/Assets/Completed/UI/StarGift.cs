using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one bundle offer card from a NewBundleData: multiplier texts, the price and up to four
/// item bubbles under paopaoNode. Every bubble is hidden first. Then the first four ItemDic entries
/// each show an icon and count. Clicking one stores its item id and this card's position in DF and
/// opens MiniItemInfoPanel.
/// </summary>
public class StarGift : MonoBehaviour
{
    public Text priceRatio;
    public Transform paopaoNode;
    public Text getRatio;
    public Text price;

    public NewBundleData data;

    public Text Xnum;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateInfo(NewBundleData info)
    {
        data = info;
        // Multiple is shown times 100 as a percentage, so a Multiple of 3 reads 300.
        priceRatio.text = "价值提升 " + (info.Multiple * 100) + " %";
        getRatio.text = "购买将获得 ￥ " + info.Amount + " x " + info.Multiple + " 的 资源";
        Xnum.text = "X" + info.Multiple;
        price.text = "￥ " + info.Amount;

        // paopaoNode needs at least four children, and ItemDic entries past the fourth are not
        // shown.
        for (int i = 0; i < 4; i++)
        {
            paopaoNode.GetChild(i).gameObject.SetActive(false);
        }

        int index = 0;
        foreach (var item in info.ItemDic)
        {
            if (index < 4)
            {
                var node = paopaoNode.GetChild(index);
                // Clearing old listeners keeps one handler per bubble when UpdateInfo is called
                // again for another bundle.
                node.GetComponent<Button>().onClick.RemoveAllListeners();
                node.GetComponent<Button>().onClick.AddListener(() =>
                {
               
                    DF.MiniItemID = item.Key;
                    DF.MiniItemPosition = this.transform.position;
                    UIManager.Instance.OpenUI(EnumUIType.MiniItemInfoPanel);
                });
                node.gameObject.SetActive(true);
                node.transform.Find("Image").GetComponent<Image>().sprite =
                    ResManger.instance.LoadSprite(GameData.GetIteamIcon(item.Key));
                node.transform.Find("num").GetComponent<Text>().text =
                    item.Value.ToString();
                index++;
            }
        }
    }
}
