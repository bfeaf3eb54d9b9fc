/*
 * Shows one inventory item as a toggle slot. UpdateSkillInfo sets the icon, count, bound marker,
 * background and rarity-coloured name from an IteamInfo, and it stores the item id. Any change of
 * the toggle plays a click sound. If StudySkillPanel is not open, the change opens it and hides
 * the chat panel, then passes the stored id to that panel.
 */
using UnityEngine;
using UnityEngine.UI;
using ATM;

public class SkillBook : MonoBehaviour
{
    public int skillID;
    public int count;
    public Text text;
    public Toggle select;
    public Text Name;
    public Transform effect;
    public GameObject bangding;
    // Start is called before the first frame update
    void Start()
    {
        // The listener is added only if the toggle is enabled when Start runs; enabling it later
        // adds none.
        if (select.enabled)
        {
            // The value is ignored, so both selecting and deselecting refresh the study panel.
            select.onValueChanged.AddListener((value) =>
            {
                AudioManager.Instance.PlayAudioEffect("背包_点中道具声音");
                if (!UIManager.Instance.IsOpen(EnumUIType.StudySkillPanel))
                {
                    UIManager.Instance.OpenUI(EnumUIType.StudySkillPanel);
                    ChatPanel.Instance.HideAll();
                }
                StudySkillPanel.instance.UpdateStudyPanelShowInfo(skillID);

            });
        }
    }

    public void UpdateSkillInfo(IteamInfo iteam)
    {
        select.image.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));
        this.skillID = iteam.id;
        this.count = iteam.count;
        this.text.text = this.count.ToString();
        if (iteam.bangd == 1)
        {
            bangding.SetActive(true);
        }
        else
        {
            bangding.SetActive(false);
        }

        // Type 1 uses a shared background picked by rarity, so rarity 2 loads "SkillBook2". Type 2
        // reuses the item's own icon, and other types keep the current background.
        switch (iteam.type)
        {
            case 1:

                select.transform.Find("Background").GetComponent<Image>().sprite =
                    ResManger.instance.LoadSprite("SkillBook" + iteam.rarity);
                break;
            case 2:
                select.transform.Find("Background").GetComponent<Image>().sprite =
                    ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));
                break;
        }

        // Rarities 1, 2 and 3 colour the name green, yellow and red with rich-text tags; any other
        // rarity shows a fixed placeholder string.
        switch (iteam.rarity)
        {
            case 1:
                Name.text = "<color=#00FF00ff>" + GameData.GetIteamName(iteam.id) + "</color> ";
                break;
            case 2:
                Name.text = "<color=#FFFF00ff>" + GameData.GetIteamName(iteam.id) + "</color> ";
                break;
            case 3:
                Name.text = "<color=#FF0000ff>" + GameData.GetIteamName(iteam.id) + "</color> ";
                break;
            default:
                Name.text = "暂无数据";
                break;
        }
    }
}
