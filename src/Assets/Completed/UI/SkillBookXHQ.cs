/*
 * Shows an item slot for StudySkillPanelXHQ and keeps the latest instance in the static Instance.
 * Turning the toggle on plays a sound, opens that panel if needed and asks it to check the stored
 * skillID. The ok button is visible only while the toggle is on and the item's type is 1. Clicking
 * ok passes the id to PropertiesPanele.Instance.StudySkillBook with its current townerData and
 * false. UpdateSkillInfo fills in the id, count, icon, background and coloured name.
 */
using UnityEngine;
using UnityEngine.UI;
using ATM;

public class SkillBookXHQ : MonoBehaviour
{
    public int skillID;
    public int count;
    public Text text;
    public Toggle select;
    public Button okBtn;
    public Text Name;
    public Transform effect;
    public static SkillBookXHQ Instance;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        okBtn.onClick.AddListener(() =>
        {
            PropertiesPanele.Instance.StudySkillBook(PropertiesPanele.Instance.townerData, skillID, false);
        });
        // The ok button starts hidden, and only the toggle listener below shows it.
        okBtn.gameObject.SetActive(false);
        if (select.enabled)
        {
            select.onValueChanged.AddListener((value) =>
            {
                // Sound, panel opening and the panel check run only when the toggle turns on, but
                // the ok button's visibility below is updated on every change.
                if (value)
                {
                    AudioManager.Instance.PlayAudioEffect("背包_点中道具声音");
                    Debug.Log("++++++++++++++++++++++++++");
                    if (!UIManager.Instance.IsOpen(EnumUIType.StudySkillPanelXHQ))
                    {
                        UIManager.Instance.OpenUI(EnumUIType.StudySkillPanelXHQ);

                    }
                    CheckselecPanel();
                }

                // The type is read from game data by the stored skillID, so UpdateSkillInfo has to
                // run before the toggle is used. A false value always hides the button.
                var type = GameData.GetIteamType(skillID);
                if (type == 1)
                {
                    okBtn.gameObject.SetActive(value);
                }
                else
                {
                    okBtn.gameObject.SetActive(false);
                }
            

            });
        }
    }

    private void CheckselecPanel()
    {
        // Skips the check when the panel's static instance is not set.
        if (StudySkillPanelXHQ.instance != null)
        {
            StudySkillPanelXHQ.instance.CheckselecPanel(skillID);
        }

    }
    

    public void UpdateSkillInfo(IteamInfo iteam)
    {
        select.image.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));
        this.skillID = iteam.id;
        this.count = iteam.count;
        this.text.text = this.count.ToString();
        var data = GameData.iteamDataManager.GetData(iteam.id);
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
