/*
 * Shows the skill slots for the tower index stored in trID, reading all per-tower state from
 * DF.playerData arrays indexed by that value. UpdateTowerSkillSolt decides which block is visible:
 * the backpack frame, the variation node skillSPNode or the normal skillNode. It also resets the
 * slot states, and UpdatePanelInfo then fills the unlocked slots from a list of skill ids.
 * UpdateTextAndShowBackPacPanel writes the selected skill's text into Info, opens the BackPackSys
 * UI and sets UIManageCC.Instance.摆动阀. Start wires 背包Btn to open that same UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TownSkillShowPanel : MonoBehaviour
{
    public Text Info;
    /// <summary>
    /// Assigned in Awake, so other components can reach it from their own Start.
    /// </summary>
    public static TownSkillShowPanel instance;
    public Transform skillNode;
    public Transform skillSPNode;//技能变身
    /// <summary>
    /// Tower index kept from the last UpdateTowerSkillSolt call and used to index the DF.playerData
    /// arrays.
    /// </summary>
    public int trID;
    public Sprite ys;
    public string 默认信息;

    public GameObject 背包提示3层用的;
    bool 背包3层摆动阀;
    public GameObject 背包的框模块;
    public Button 背包Btn;

    public GameObject 中文背包;
    public GameObject 英语背包;

    private int _nextSendTickCount = System.Environment.TickCount;
    private const int TimeSpanMs = 200;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {

        背包Btn.onClick.AddListener(delegate 
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSys);
        });

    }

    // Update is called once per frame
    void Update()
    {

        if (System.Environment.TickCount <= _nextSendTickCount)
        {
            return;
        }
        _nextSendTickCount = System.Environment.TickCount + TimeSpanMs;
    }

    /// <summary>
    /// 更换技能格个数
    /// </summary>
    /// <param name="num"></param>
    public void UpdateTowerSkillSolt(int num)
    {

        // num is stored as trID, and both index the same tower throughout this method.
        trID = num;
        // When DataBoNum is 2 or less, every block is hidden and the slot reset below is skipped.
        if (DF.playerData.DataBoNum > 2)
        {
            // The backpack frame replaces the skill nodes only when this tower has no skills, is
            // not variation 1 and has exactly 3 slots; any other combination shows one of the
            // skill nodes.
            if (DF.playerData.skills[trID].skills.Count <= 0 && DF.playerData.isvariation[trID] != 1 && DF.playerData.SkMaxNum[trID] == 3) 
            {
                背包的框模块.SetActive(true);
                skillNode.gameObject.SetActive(false);
                skillSPNode.gameObject.SetActive(false);
                // A language value of 0 shows 中文背包, and every other value shows 英语背包.
                if (DF.language == 0)
                {
                    中文背包.gameObject.SetActive(true);
                    英语背包.gameObject.SetActive(false);
                }
                else
                {
                    中文背包.gameObject.SetActive(false);
                    英语背包.gameObject.SetActive(true);
                }
            }
            else
            {
                Debug.Log(" 隐藏背包 模块 = ");
                背包的框模块.SetActive(false);

                // The same variation rule as the slot reset below, so the visible node is the one
                // that gets reset.
                if (DF.playerData.isvariation[trID] == 1)
                {
                    skillSPNode.gameObject.SetActive(true);
                    skillNode.gameObject.SetActive(false);
                }
                else
                {
                    skillSPNode.gameObject.SetActive(false);
                    skillNode.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            背包的框模块.SetActive(false);
            skillSPNode.gameObject.SetActive(false);
            skillNode.gameObject.SetActive(false);
        }

        // This runs even when the backpack frame was shown, so the hidden node's slots are still
        // reset for later display.
        if (DF.playerData.DataBoNum > 2)
        {
            if (DF.playerData.isvariation[trID] == 1)
            {
                // All children are locked first, then the first SkMaxNum[num] are unlocked as
                // empty toggles. For example, with 4 children and SkMaxNum 3, slot 3 keeps its
                // lock button.
                for (int i = 0; i < skillSPNode.childCount; i++)
                {
                    skillSPNode.GetChild(i).GetComponent<PanelSkill>().suoBtn.gameObject.SetActive(true);
                    skillSPNode.GetChild(i).GetComponent<PanelSkill>().skillTgl.gameObject.SetActive(false);
                }
                // SkMaxNum[num] must not exceed the node's child count, because GetChild is
                // indexed directly.
                for (int i = 0; i < DF.playerData.SkMaxNum[num]; i++)
                {
                    PanelSkill panelSkill = skillSPNode.GetChild(i).GetComponent<PanelSkill>();
                    panelSkill.suoBtn.gameObject.SetActive(false);
                    panelSkill.skillTgl.gameObject.SetActive(true);
                    panelSkill.skillTgl.isOn = false;
                    // Resetting the sprite to ys and id to 0 clears any skill left from the
                    // previously shown tower.
                    panelSkill.skillTgl.image.sprite = ys;
                    panelSkill.id = 0;
                }
            }
            else 
            {
                for (int i = 0; i < skillNode.childCount; i++)
                {
                    skillNode.GetChild(i).GetComponent<PanelSkill>().suoBtn.gameObject.SetActive(true);
                    skillNode.GetChild(i).GetComponent<PanelSkill>().skillTgl.gameObject.SetActive(false);
                }
                for (int i = 0; i < DF.playerData.SkMaxNum[num]; i++)
                {
                    PanelSkill panelSkill = skillNode.GetChild(i).GetComponent<PanelSkill>();
                    panelSkill.suoBtn.gameObject.SetActive(false);
                    panelSkill.skillTgl.gameObject.SetActive(true);
                    panelSkill.skillTgl.isOn = false;
                    panelSkill.skillTgl.image.sprite = ys;
                    panelSkill.id = 0;
                }
            }
        }
    }

    /// <summary>
    /// 更新技能面板信息
    /// </summary>
    /// <param name="trID">炮台ID</param>
    /// <param name="list">技能数据</param>
    public void UpdatePanelInfo(int trID, List<int> list)
    {
        if (list != null)
        {
            // Fills min(list.Count, SkMaxNum[trID]) slots. For example, three ids with two slots
            // fill only slots 0 and 1; a null list leaves the slots untouched.
            int num1 = DF.playerData.SkMaxNum[trID];
            if (list.Count < DF.playerData.SkMaxNum[trID])
            {
                num1 = list.Count;
            }
            for (int i = 0; i < num1; i++)
            {
                // The parameter trID shadows the field, so the variation check uses the index
                // passed in, not the stored one.
                if (DF.playerData.isvariation[trID] == 1)
                {
                    skillSPNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(list[i]);

                }
                else
                {
                    skillNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(list[i]);
                }
            }
        }
    }

    public void UpdateTextAndShowBackPacPanel(int skillID, bool select)
    {
        if (select)
        {
            // Ids 0 and 1 skip the lookup and show 默认信息.
            if (skillID != 0 && skillID != 1)//当条件满足进入判断
            {
                IteamData iteamData = GameData.skillDataManager.GetData(skillID);
                string skillName = GameData.GetSkillName(skillID);
                string skillDes = GameData.GetSkillDesc(skillID);
                // Rarity 1 to 3 chooses the color of the skill name, and the description keeps one
                // color.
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
                    // Unknown rarity values show a fixed placeholder text.
                    default:
                        Info.text = "暂无数据";
                        break;
                }
            }
            else
            {
                Info.text = 默认信息;
            }
            // The backpack opens on every selection, including ids 0 and 1.
            UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSys);

            // Selection sets 摆动阀 to false and deselection sets it back to true, so the flag
            // follows the toggle state.
            UIManageCC.Instance.摆动阀 = false;
        }
        else
        {
            Info.text = 默认信息;

            UIManageCC.Instance.摆动阀 = true;
        }
    }
}
