/*
 * One selectable item in a drop-group row. UpdateItemInfo binds the item id and the group's index
 * in DF.dropGroupList. Turning the toggle on hands that item to GameData, removes the whole group
 * and asks DropSelectPanel to rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
public class DropItem : MonoBehaviour
{
    public Toggle item;
    public Image bg;
    int itemID;
    int index;
    void Start()
    {
        item.onValueChanged.AddListener((bool Value) =>
        {
            if (Value)
            {               
                Debug.LogWarning(Value);
                // itemID 0 marks an empty slot, such as the zero arrays bound to hidden rows, and
                // is ignored. The rebuild rebinds every row, because RemoveAt shifts the index of
                // each later group.
                if (itemID != 0)
                {
                    GameData.IteamDataAnalysisXHQ(itemID, true);
                    DF.dropGroupList.RemoveAt(index);
                    DropSelectPanel.Instance.UpdateDropSelectPanel();               
                }
            }
        });
    }
    public void UpdateItemInfo(int id,int _index)
    {
        itemID = id;
        index = _index;
        if (id!=0)
        {
            bg.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(id));
        }       
    }
}
