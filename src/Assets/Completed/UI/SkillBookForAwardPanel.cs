/*
 * Fills a display-only item slot for an award panel from an IteamInfo: icon, count, a background
 * chosen by item type and a name coloured by rarity. It stores the id and count but adds no toggle
 * listener.
 */
using UnityEngine;
using UnityEngine.UI;
using ATM;

public class SkillBookForAwardPanel : MonoBehaviour
{
    public int skillID;
    public int count;
    public Text text;
    public Toggle select;
    public Text Name;
    public void UpdateSkillInfo(IteamInfo iteam)
    {
        select.image.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));
        this.skillID = iteam.id;
        this.count = iteam.count;
        this.text.text = this.count.ToString();
        var data = GameData.iteamDataManager.GetData(iteam.id);
        // The case here comes from the item's table data, looked up by id, not from the
        // IteamInfo's own type field.
        switch (data.Type)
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

        var skillName = GameData.GetIteamName(iteam.id);
      
      
        // Rarities 1 to 3 map to green, yellow and red; anything else shows the placeholder
        // string.
        switch (iteam.rarity)
        {
            case 1:
                Name.text = "<color=#00FF00ff>" + skillName + "</color> ";
                break;
            case 2:
                Name.text = "<color=#FFFF00ff>" + skillName + "</color> ";
                break;
            case 3:
                Name.text = "<color=#FF0000ff>" + skillName + "</color> ";
                break;
            default:
                Name.text = "暂无数据";
                break;
        }
    }
}
