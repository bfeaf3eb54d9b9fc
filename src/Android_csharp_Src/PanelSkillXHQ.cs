/*
 * A skill slot that shows the icon for a skill id and reports its toggle changes to
 * TownSkillShowPanelXHQ.
 */
using ATM;
using UnityEngine;
using UnityEngine.UI;

public class PanelSkillXHQ : MonoBehaviour
{
    public int id;
    public Toggle skillTgl;
    public Button suoBtn;
    // Start is called before the first frame update
    void Start()
    {
        skillTgl.onValueChanged.AddListener((bool value) =>
        {
            TownSkillShowPanelXHQ.instance.UpdateTextAndShowBackPacPanel(id, value);
        });
    }




    /// <summary>
    /// The toggle listener reads id when it fires, so calling this again retargets the slot without
    /// registering a new listener.
    /// </summary>
    public void UpdateSkillInfo(int ID)
    {
        this.id = ID;
        skillTgl.gameObject.SetActive(true);
        Image icon = skillTgl.transform.Find("Background").GetComponent<Image>();
        string spriteName = GameData.GetSkillIcon(ID);
        icon.sprite = ResManger.instance.LoadSprite(spriteName);

    }
}
