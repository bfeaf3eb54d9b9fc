/*
 * Item slot that can write its item into one slot of a saved sample. UpdateIconInfo binds the
 * owning sample transform, the item id, the sample index and the slot number. Ticking the toggle
 * reveals btn, and clicking it asks MyCJGSample to validate the item before storing it and
 * refreshing that sample view.
 */
using UnityEngine;
using UnityEngine.UI;

public class CjgMySampleBPIcon:MonoBehaviour
{
    public Image icon;
    public Toggle toggle;


    public Button btn;
    int iteamID;
    int index;
    int iconNum;
    Transform CjgSample;
    void Start()
    {
        toggle.onValueChanged.AddListener((bool value) =>
        {
            btn.gameObject.SetActive(value);
            
        });
        btn.onClick.AddListener(() =>
        {
            // On success the item goes into DF.myCJGSamples[index].cjgSamples[iconNum] and the
            // button is hidden. The sample view is then refreshed before the selection moves
            // right. On failure only text 431 is shown and nothing is stored.
            if (CjgSample.GetComponent<MyCJGSample>().CheckIconItemID(iconNum,iteamID))
            {
                DF.myCJGSamples[index].cjgSamples[iconNum].iteam = iteamID;
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(433)+ "  << "+GameData.GetIteamName(iteamID) + " >> ");
                btn.gameObject.SetActive(false);
                toggle.isOn = false;
                MyCJGSample a = CjgSample.GetComponent<MyCJGSample>();
                a.UpdateSampleInfo();
                a.MoveRightSampleSelect();
            }
            else
            {
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(431));
            }
           
        });
    }
    /// <summary>
    /// Must run before btn is clicked, because the click handler reads MyCJGSample from CjgSample.
    /// Setting the toggle to false also hides btn through the Start listener when the toggle was
    /// on.
    /// </summary>
    public  void UpdateIconInfo(Transform _CjgSample,int _iteamID,int _index,int _num)
    {
        CjgSample = _CjgSample;
        iconNum = _num;
        index = _index;    
        iteamID = _iteamID;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(_iteamID));
        toggle.isOn = false;
    }

}
