/*
 * Builds the dungeon selection panel. Start sets the language title sprite and the quit button,
 * then UpdatefUbenData replaces the icons under IconNode with one prefab copy per entry. Entries
 * whose unlock condition holds come first, in their fixed order, followed by the rest. Each new
 * copy fills itself through FuBenIconInfo.UpdateInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FubenPanel : MonoBehaviour
{
    public Button quiteBtn;
    public Image titleText;
    public Sprite chineseFB;
    public Sprite englishFB;
    public Transform IconNode;
    public GameObject cjg;
    public GameObject muo;
    public GameObject xhq;
    public GameObject luMaster;
    public static FubenPanel instance;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (DF.language == 0)
        {
            titleText.sprite = chineseFB;
        }
        else
        {
            titleText.sprite = englishFB;
        }
        // Gives the Image the pixel size of whichever title sprite was chosen.
        titleText.SetNativeSize();
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });
        UpdatefUbenData();
    }
    /// <summary>
    /// 开启时刷新UI -副本数据 
    /// </summary>
    public void UpdatefUbenData()
    {
        for (int i = 0; i < IconNode.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount does not shrink while
            // this loop runs.
            Destroy(IconNode.GetChild(i).gameObject);
        }
        FubenIcon[] greenArr = new FubenIcon[]
        {
             FubenIcon.心魔之路,
             FubenIcon.藏经阁,
             FubenIcon.绿圈,
             FubenIcon.鹿大师,
        };
        List<FubenIcon> result = new List<FubenIcon>();
        // Each of the four passes moves exactly one entry into result: the first entry in array
        // order whose condition holds, else the first remaining one. Example: VipLv 0 and
        // DataBoNum 15 give 绿圈, 鹿大师, 心魔之路, 藏经阁.
        foreach (FubenIcon item in greenArr)
        {
            if (DF.VipLv >= 2 && greenArr[0] != FubenIcon.none)
            {
                result.Add(greenArr[0]);
                greenArr[0] = FubenIcon.none;
            }
            else if (DF.VipLv >= 3 && greenArr[1] != FubenIcon.none)
            {
                result.Add(greenArr[1]);
                greenArr[1] = FubenIcon.none;
            }
            else if (DF.playerData.DataBoNum >= 10 && greenArr[2] != FubenIcon.none)
            {
                result.Add(greenArr[2]);
                greenArr[2] = FubenIcon.none;
            }
            else if (DF.playerData.DataBoNum >= 15 && greenArr[3] != FubenIcon.none)
            {
                result.Add(greenArr[3]);
                greenArr[3] = FubenIcon.none;
            }
            else
            {
                for (int i = 0; i < greenArr.Length; i++)
                {
                    if (greenArr[i] != FubenIcon.none)
                    {
                        result.Add(greenArr[i]);
                        greenArr[i] = FubenIcon.none;
                        break;
                    }
                }
            }
        }
        foreach (FubenIcon item in result)
        {
            switch (item)
            {
                case FubenIcon.心魔之路:
                    AddFubenIcon(muo); break;
                case FubenIcon.藏经阁:
                    AddFubenIcon(cjg); break;
                case FubenIcon.绿圈:
                    AddFubenIcon(xhq); break;
                case FubenIcon.鹿大师:
                    AddFubenIcon(luMaster); break;
                default:
                    break;
            }
        }

    }
    void AddFubenIcon(GameObject demo)
    {
        // Scale and rotation are reset after parenting, so the copy sits unscaled and unrotated
        // under IconNode.
        GameObject item = Instantiate(demo, IconNode);
        item.transform.SetParent(IconNode);
        item.transform.localScale = Vector3.one;
        item.transform.localRotation = Quaternion.identity;
        item.transform.GetComponent<FuBenIconInfo>().UpdateInfo();
    }
}
