/*
 * Binds one row: child i gets items[i] and the row's list index, so the row needs at least
 * items.Length children.
 */
using UnityEngine;

public class DropSelectTeam : MonoBehaviour
{
    public void UpdateDropItemList(int[] items,int _index)
    {
        for (int i = 0; i < items.Length; i++)
        {
            Transform iteamObj =transform.GetChild(i);
            // The toggle is cleared while the old item is still bound. The DropItem listener acts
            // only on true, so this picks nothing.
            iteamObj.GetComponent<DropItem>().item.isOn = false;
            iteamObj.GetComponent<DropItem>().UpdateItemInfo(items[i], _index);
        }
    }
}
