/*
 * Shows a skill-slot panel driven by a PlayerDataXhq record: data.variation == 1 selects
 * SkillNodeSP and any other value selects skillNode, and only the chosen node is left active.
 * UpdateTowerSkillSolt resets the slots by locking every child and then unlocking the first
 * SkMaxNum as empty toggles. UpdatePanelInfo then fills those unlocked slots from a list of skill
 * ids, so the reset has to run first. UpdateTextAndShowBackPacPanel writes the selected skill's
 * name and description into Info and opens the BackPackSysXHQ UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ATM;
public class TownSkillShowPanelXHQ : MonoBehaviour
{
    public Text Info;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's first frame has run.
    /// </summary>
    public static TownSkillShowPanelXHQ instance;
    public Transform skillNode;
    public Transform SkillNodeSP;
    public Sprite ys;
    public string 默认信息;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// 更换技能格个数
    /// </summary>
    /// <param name="data"></param>
    public void UpdateTowerSkillSolt(PlayerDataXhq data)
    {
        // Only the value 1 picks the special node; every other variation value falls through to
        // the normal skillNode.
        if (data.variation == 1)
        {
            skillNode.gameObject.SetActive(false);
            SkillNodeSP.gameObject.SetActive(true);
            // The first pass locks every child, and the second pass unlocks only the allowed
            // count, so slots beyond SkMaxNum stay locked.
            for (int i = 0; i < SkillNodeSP.childCount; i++)
            {
                SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().suoBtn.gameObject.SetActive(true);
                SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().skillTgl.gameObject.SetActive(false);
            }
            // SkMaxNum must not exceed the node's child count, because GetChild is indexed
            // directly. For example, with 5 children and SkMaxNum 3, slots 0 to 2 become empty
            // toggles and slots 3 and 4 keep the lock button.
            for (int i = 0; i < data.SkMaxNum; i++)
            {
                PanelSkillXHQ panelSkill = SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>();
                panelSkill.suoBtn.gameObject.SetActive(false);
                panelSkill.skillTgl.gameObject.SetActive(true);
                panelSkill.skillTgl.isOn = false;
                // Each unlocked slot returns to the default sprite ys, off state and id 0, so no
                // skill from a previous tower shows through.
                panelSkill.skillTgl.image.sprite = ys;
                panelSkill.id = 0;
            }
        }
        else
        {
            skillNode.gameObject.SetActive(true);
            SkillNodeSP.gameObject.SetActive(false);
            for (int i = 0; i < skillNode.childCount; i++)
            {
                skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().suoBtn.gameObject.SetActive(true);
                skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().skillTgl.gameObject.SetActive(false);
            }
            for (int i = 0; i < data.SkMaxNum; i++)
            {
                PanelSkillXHQ panelSkill = skillNode.GetChild(i).GetComponent<PanelSkillXHQ>();
                panelSkill.suoBtn.gameObject.SetActive(false);
                panelSkill.skillTgl.gameObject.SetActive(true);
                panelSkill.skillTgl.isOn = false;
                panelSkill.skillTgl.image.sprite = ys;
                panelSkill.id = 0;
            }
        }
    }

    /// <summary>
    /// 更新技能面板信息
    /// </summary>
    /// <param name="data">炮台数据</param>
    /// <param name="list">技能数据</param>
    public void UpdatePanelInfo(PlayerDataXhq data, List<int> list)
    {
        if (list != null)
        {
            // Fills min(list.Count, SkMaxNum) slots. With SkMaxNum 3 and two ids, only slots 0 and
            // 1 are filled and slot 2 stays empty from the reset; a null list changes nothing.
            int num1 = data.SkMaxNum;
            if (list.Count < data.SkMaxNum)
            {
                num1 = list.Count;
            }
            for (int i = 0; i < num1; i++)
            {
                // Must choose the same node that UpdateTowerSkillSolt activated for this data,
                // which is why the variation test is repeated here.
                if (data.variation == 1)
                {
                    SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(list[i]);
                }
                else
                {
                    skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(list[i]);
                }
            }
        }
    }

    public void UpdateTextAndShowBackPacPanel(int skillID, bool select)
    {
        if (select)
        {
            // Ids 0 and 1 are not looked up and show 默认信息 instead.
            if (skillID != 0 && skillID != 1)//当条件满足进入判断
            {
                IteamData iteamData = GameData.skillDataManager.GetData(skillID);
                string skillName = GameData.GetSkillName(skillID);
                string skillDes = GameData.GetSkillDesc(skillID);
                // Rarity 1, 2 or 3 picks the rich-text color of the skill name, while the
                // description color is the same in all three cases.
                switch (iteamData.Rarity)
                {
                    case 1:
                        Info.text = "<color=#F0FFFFff>" + skillName + "</color>   :  <color=#00ffffff>" + skillDes + "</color>";
                        break;
                    case 2:
                        Info.text = "<color=#9B30FFff>" + skillName + "</color>   :  <color=#00ffffff>" + skillDes + "</color>";
                        break;
                    case 3:
                        Info.text = "<color=#EE0000ff>" + skillName + "</color>   :  <color=#00ffffff>" + skillDes + "</color>";
                        break;
                    // Any other rarity shows a fixed placeholder text in place of the name and
                    // description.
                    default:
                        Info.text = "暂无数据";
                        break;
                }
            }
            else
            {
                Info.text = 默认信息;
            }
            // The backpack UI opens only on selection, whether or not a skill text was found.
            UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSysXHQ);
        }
        else
        {
            // Deselecting only restores the default text and opens nothing.
            Info.text = 默认信息;
        }
    }
}
