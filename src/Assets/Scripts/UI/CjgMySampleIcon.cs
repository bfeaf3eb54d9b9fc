/*
 * Display-only item slot. UpdateIconInfo sets the item id and icon, and ticking the toggle reveals
 * btn. Clicking btn only shows the item name in the HUD and resets the toggle, without changing
 * any saved data.
 */
using UnityEngine;
using UnityEngine.UI;

public class CjgMySampleIcon : MonoBehaviour
{
    public Image icon;
    public Toggle toggle;


    public Button btn;
    int iteamID;
    void Start()
    {
        toggle.onValueChanged.AddListener((bool value) =>
        {
            btn.gameObject.SetActive(value);
        });
        btn.onClick.AddListener(() =>
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(433)+" << " + GameData.GetIteamName(iteamID) + " >> ");
            btn.gameObject.SetActive(false);
            toggle.isOn = false;
        });
    }
    public void UpdateIconInfo(int iteam)
    {
        iteamID = iteam;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam));
        toggle.isOn = false;
    }
}
