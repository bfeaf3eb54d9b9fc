using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
using ATM;

/// <summary>
/// Represents one backpack item in the market panel with two toggles. Changing select makes this
/// item MarketPanelPageVersion.Instance's current item with a count of 1. It picks info panel type
/// 3 for five listed ids and type 2 otherwise, then refreshes the info panel. Turning groupSelect
/// on adds the id and its count to IteamGroupDic, and turning it off removes the id.
/// UpdateSkillInfo stores the item, id and count and sets the count text, coloured name and
/// background.
/// </summary>
public class SkillbookForMarketBackPack : MonoBehaviour
{
	private IteamInfo _iteamInfo;
	public int skillID;
	public int count;
	public Text num;
	public Toggle select;
	public Toggle groupSelect;
	public Text Name;
	
	// Start is called before the first frame update
	void Start()
	{
		select.onValueChanged.AddListener((value) =>
		{
			MarketPanelPageVersion.Instance.selectIteamID = skillID;
			MarketPanelPageVersion.Instance.iteamCount = 1;
			// The same five ids are excluded from group selection below, so the two lists are kept
			// identical.
			if (skillID == 500031||skillID == 500041||skillID == 600021||skillID == 600041||skillID == 600061)
			{
				MarketPanelPageVersion.Instance.InfoPanelType = 3;
			}
			else
			{
				MarketPanelPageVersion.Instance.InfoPanelType = 2;
			}
			MarketPanelPageVersion.Instance.UpdateIteamInfoPanelAllInfo();
		});
		groupSelect.onValueChanged.AddListener((_value) =>
		{
			if (_value)
			{
				// The ContainsKey check keeps one entry per id if the toggle is turned on again,
				// and the five special ids are never grouped.
				if (!MarketPanelPageVersion.Instance.IteamGroupDic.ContainsKey(skillID)&&skillID != 500031&&skillID!=500041&&skillID!=600021&&skillID!=600041&&skillID!=600061)
				{
					MarketPanelPageVersion.Instance.IteamGroupDic.Add(skillID,count);
				}
			}
			else
			{
				// Removing an id that was never added is skipped.
				if (MarketPanelPageVersion.Instance.IteamGroupDic.ContainsKey(skillID))
				{
					MarketPanelPageVersion.Instance.IteamGroupDic.Remove(skillID);
				}
			}
		});
	}

	public void UpdateSkillInfo(IteamInfo iteam)
	{
		_iteamInfo = iteam;
		this.skillID = iteam.id;
		this.count = iteam.count;
		this.num.text = this.count.ToString();
		var skillName = GameData.GetIteamName(iteam.id);
		switch (iteam.rarity)
		{
			case 1:
				Name.text = "<color=#00FF00ff>" +skillName + "</color> ";
				break; 
			case 2:
				Name.text = "<color=#FFFF00ff>" +skillName + "</color> ";
				break;
			case 3:
				Name.text = "<color=#FF0000ff>" +skillName + "</color> ";
				break;
			default:
				Name.text = "暂无数据";
				break;
		}
		
		switch (iteam.type)
		{
			case 1:
				select.transform.Find("Background").GetComponent<Image>().sprite = ResManger.instance.LoadSprite("SkillBook" + iteam.rarity);
				break;
			case 2:
				select.transform.Find("Background").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));
				break;
		}
	}
}
