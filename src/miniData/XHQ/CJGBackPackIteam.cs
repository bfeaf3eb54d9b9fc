/*
 * Shows one Iteam as a backpack row, with its name from GameData and its count as "X n". Switching
 * the toggle on opens a message box built from localized text 254, the item name and " ? ".
 * UpdateIteamInfo must run before the toggle turns on, because the handler reads the stored item.
 */
using UnityEngine;
using UnityEngine.UI;
using ATM;

public class CJGBackPackIteam : MonoBehaviour
{
    public Toggle iteamIson;
    public Text iteamName;
    public Text iteamNum;
    private Iteam info;

    private void Start()
    {
        iteamIson.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(254)
               + GameData.GetIteamName(info.iteamID) + " ? ", 50, 1f, "普通弹窗", null);
            }
        }
        );
    }

    public void UpdateIteamInfo(Iteam iteam) 
    {
        info = iteam;
        iteamName.text = GameData.GetIteamName(info.iteamID);
        iteamNum.text = "X " + iteam.count;
    }
}
