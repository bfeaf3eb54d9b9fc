/*
 * Shows a compact bundle card from a NewBundleData. The price is the amount formatted through
 * Utils.将数字转化kmb进, or a free label when the amount is zero or below. Up to four item bubbles under
 * node open MiniItemInfoPanel for their item. Finish replaces the price text with a sold-out
 * label.
 */
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class StarGiftSample : MonoBehaviour
{
    public StartGiftType type;
    public Transform node;
    public Text coast;
    public NewBundleData data;
    // Start is called before the first frame update

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Finish()
    {
       
        coast.text = "售罄" ;
    }

    public void UpdateInfo(NewBundleData info)
    {
        data = info;
        if (info.Amount>0)
        {
            coast.text = Utils.将数字转化kmb进(info.Amount) ;
        }
        else
        {
            coast.text = "免费";
        }
     

        // node needs at least four children; each refresh hides all four before showing one per
        // ItemDic entry.
        for (int i = 0; i < 4; i++)
        {
            node.GetChild(i).gameObject.SetActive(false);
        }

        int index = 0;
        foreach (var item in info.ItemDic)
        {
            if (index < 4)
            {
                var temp = node.GetChild(index);
                // Old listeners are removed so a reused card keeps one handler per bubble.
                temp.GetComponent<Button>().onClick.RemoveAllListeners();
                temp.GetComponent<Button>().onClick.AddListener(() =>
                {
                 
                    // The lambda captures the foreach variable, which C# makes fresh on each
                    // iteration, so each bubble opens its own item.
                    DF.MiniItemID = item.Key;
                    DF.MiniItemPosition = this.transform.position;
                    UIManager.Instance.OpenUI(EnumUIType.MiniItemInfoPanel);
                });

                temp.gameObject.SetActive(true);
                temp.transform.Find("Image").GetComponent<Image>().sprite =
                    ResManger.instance.LoadSprite(GameData.GetIteamIcon(item.Key));
                temp.transform.Find("num").GetComponent<Text>().text =
                    item.Value.ToString();
                index++;
            }
        }
    }
}
