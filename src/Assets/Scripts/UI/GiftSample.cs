/*
 * Fills one shop bundle card from a BundleResponse and lets the player ask to buy it. Awake
 * gathers the four reward slots into parallel arrays, and UpdateDataInfo relies on them to fill
 * each slot. UpdateDataInfo sets the bundle title, the price icon and amount, whether the buy
 * button is enabled, the per-slot icons or labels, a combined description line, and a font size
 * that depends on how many rewards there are. Start wires the buy button to open a message box
 * that receives whatever goodsInfo holds at click time, so the last bundle passed to
 * UpdateDataInfo is the one offered.
 */
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GiftSample : MonoBehaviour
{
    public GiftType _type;
    public BundleResponse goodsInfo;

    public Button getBtn;

    public Sprite CommonSkillBook;
    public Sprite HightSkillBook;
    public Sprite ExcellentSkillsBook;
    public Sprite Coin;
    public Sprite Dimond;
    public Sprite DHQ;

    public Transform giftNode_1;
    public Transform giftNode_2;
    public Transform giftNode_3;
    public Transform giftNode_4;

    public Image gift_1_IMG;
    public Image gift_2_IMG;
    public Image gift_3_IMG;
    public Image gift_4_IMG;

    public Text gift_1_Text;
    public Text gift_2_Text;
    public Text gift_3_Text;
    public Text gift_4_Text;

    public Image dhqImage;
    public Text contentText;
    public Text DHQNum;
    Transform[] nodes;
    Image[] images;
    Text[] Texts;
    public Text giftName;
    public Text payText;
    /// <summary>
    /// Builds the slot arrays in matching order, so index i in nodes, images and Texts is always
    /// the same slot. Until this runs, images is null and UpdateDataInfo returns before touching
    /// any slots.
    /// </summary>
    void Awake()
    {
        nodes = new Transform[] { giftNode_1, giftNode_2, giftNode_3, giftNode_4 };
        images = new Image[] { gift_1_IMG, gift_2_IMG, gift_3_IMG, gift_4_IMG };
        Texts = new Text[] { gift_1_Text, gift_2_Text, gift_3_Text, gift_4_Text };
    }
    /// <summary>
    /// Sets the pay label once and adds the click listener. The listener reads goodsInfo when the
    /// button is clicked, not when it is added, so later UpdateDataInfo calls change which bundle
    /// is sent.
    /// </summary>
    void Start()
    {
        payText.text=Singleton<TextDataManger>.Instance.LocalLanguageDesc(605);
        getBtn.onClick.AddListener(delegate ()
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(255),50,1,
                "商店礼包",goodsInfo);
        });
    }
    /// <summary>
    /// Can be called again to reuse the card for another bundle. Every slot is shown or hidden each
    /// time, so nothing from an earlier bundle is left visible.
    /// </summary>
    public void UpdateDataInfo(BundleResponse info)
    {
        // A BundleType outside 0 to 3 matches no case, so _type and the title text keep whatever
        // values they had before.
        switch (info.BundleType)
        {
            case 1:
                _type = GiftType.DayGift;
                giftName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(606);
                break;
            case 2:
                _type = GiftType.LayerGift;
                giftName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(607);
                break;
            case 3:
                _type = GiftType.RangeGift;
                giftName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(609);
                break;
            case 0:
                _type = GiftType.LockGift;
                giftName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(898);
                break;

        }
        // Stored after the title is chosen but before any early return, so the buy button always
        // refers to this bundle even if the slot layout is skipped.
        goodsInfo = info;
        int index;
        // A positive VoucherCost takes priority and is checked against DF.dhqNum; otherwise the
        // price is DiamondCost checked against the player's diamonds. For example, with
        // VoucherCost 0, DiamondCost 300 and 250 diamonds, the button is disabled.
        if (info.VoucherCost > 0)
        {
            dhqImage.sprite = DHQ;
            DHQNum.text = Utils.将数字转化kmb进(info.VoucherCost);
            getBtn.interactable = DF.dhqNum >= info.VoucherCost;
        }
        else
        {
            dhqImage.sprite = Dimond;
            DHQNum.text = Utils.将数字转化kmb进(info.DiamondCost);
            getBtn.interactable = DF.playerData.Diamond >= info.DiamondCost;
        }
        // Resizes the image to the chosen sprite, because the DHQ and Dimond sprites can differ in
        // size.
        dhqImage.SetNativeSize();
        string destext = "";
        // Guards against a call made before Awake has built the arrays; the price and title are
        // already set at this point, but the slots and description are not.
        if (images == null)
        {
            return;
        }
        // Only the first four rewards can be shown, and later entries in RewardTypes are ignored.
        // RewardNums is indexed in parallel with RewardTypes, so it needs at least as many entries
        // for every slot that is filled.
        for (int i = 0; i < images.Length; i++)
        {
            if (info.RewardTypes.Length > i)
            {
                nodes[i].gameObject.SetActive(true);
                index = info.RewardTypes[i];
                switch (index)
                {
                    case 1:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(847) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(386) + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = CommonSkillBook;
                        Texts[i].gameObject.SetActive(false);
                        break;
                    case 2:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(848) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(386) + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = HightSkillBook;
                        Texts[i].gameObject.SetActive(false);
                        break;
                    case 3:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(849) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(386) + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = ExcellentSkillsBook;
                        Texts[i].gameObject.SetActive(false);
                        break;
                    case 4:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(94) + " : " + info.RewardNums[i] + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = Coin;
                        Texts[i].gameObject.SetActive(false);
                        break;
                    case 5:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + " : " + info.RewardNums[i] + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = Dimond;
                        Texts[i].gameObject.SetActive(false);
                        break;
                    // Types 6 to 8 hide the slot image and show a fixed text label in its place.
                    case 6:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(450) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(249) + " ";
                        images[i].gameObject.SetActive(false);
                        Texts[i].gameObject.SetActive(true);
                        Texts[i].text = "鹿大师";
                        break;
                    case 7:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(452) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(249) + " ";
                        images[i].gameObject.SetActive(false);
                        Texts[i].gameObject.SetActive(true);
                        Texts[i].text = "绿圈";
                        break;
                    case 8:
                        destext += Singleton<TextDataManger>.Instance.LocalLanguageDesc(451) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc( 249) + " ";
                        images[i].gameObject.SetActive(false);
                        Texts[i].gameObject.SetActive(true);
                        Texts[i].text = "竞技场";
                        break;
                    // Any other reward type is looked up through GameData for both its name and
                    // its icon sprite, loaded by ResManger at display time.
                    default:
                        destext += GameData.GetIteamName(info.RewardTypes[i]) + " : " + info.RewardNums[i] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.RewardTypes[i]));
                        Texts[i].gameObject.SetActive(false);
                        break;
                }
            }
            else
            {
                // Slots past the number of rewards are hidden. For example, two rewards leave
                // slots 3 and 4 inactive.
                nodes[i].gameObject.SetActive(false);
            }
        }
        contentText.text = destext;
        // A longer description gets a smaller font: three or more rewards use 17, exactly two use
        // 22, and one or none use 25.
        if (info.RewardTypes.Length >= 3)
        {
            contentText.fontSize = 17;
        }
        else if (info.RewardTypes.Length == 2)
        {
            contentText.fontSize = 22;
        }
        else
        {
            contentText.fontSize = 25;
        }
    }
}
