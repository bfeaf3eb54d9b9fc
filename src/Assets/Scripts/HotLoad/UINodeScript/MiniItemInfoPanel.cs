/*
 * Fills a small item panel from DF.MiniItemID and DF.MiniItemPosition once on start, and closes
 * itself through UIManager when cancel is clicked. Call UpdateInfoPanel again after changing those
 * DF values to refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniItemInfoPanel : MonoBehaviour
{
    public Button cancelBtn;
    public Image icon;
    public Text name;
    public Text info;

    void Start()
    {
        UpdateInfoPanel();
        cancelBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.MiniItemInfoPanel);
        });
    }

    // Update is called once per frame
    void Update()
    {
    }

    //更新信息，位置
    public void UpdateInfoPanel()
    {
        transform.position = DF.MiniItemPosition;
        IteamData data = GameData.iteamDataManager.GetData(DF.MiniItemID);
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(DF.MiniItemID));
        name.text = data.Name;
        info.text = data.Info;
    }
}
