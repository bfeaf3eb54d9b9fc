/*
 * BossInfo holds one unit's stats, and BossListPanel shows a list of them as one prefab row each
 * under infoNode. At Start the list comes from ATMTools.计算兵的属性 for the player's DataBoNum, and
 * UpdateBossData can be called again to replace the rows.
 */
using ATM;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossInfo
{
    public string typeName;
    public int atk;
    public float moveSP;
    public int hp;
    public float atksp;
    public float atkRG;
}

public class BossListPanel : MonoBehaviour
{
    public GameObject bossInfo;
    public Transform infoNode;

    public static BossListPanel Instance;

    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        UpdateBossData(ATMTools.计算兵的属性(DF.playerData.DataBoNum));
    }

    public void UpdateBossData(List<BossInfo> infos) 
    {
        // Destroy takes effect at the end of the frame, so childCount and GetChild stay stable
        // during this loop and the old rows remain present until then.
        for (int i = 0; i< infoNode.childCount ; i++) 
        {
            Destroy(infoNode.GetChild(i).gameObject);
        }


        for (int i = 0; i< infos.Count ; i++) 
        {
            var t= Instantiate(bossInfo, infoNode.position, Quaternion.identity);
            t.transform.SetParent(infoNode);
            // Scale is set back to 1 after parenting, because SetParent keeps world scale by
            // default.
            t.transform.localScale = new Vector3(1, 1, 1);
            t.GetComponent<BossInfoGroup>().UpdateBossInfoData(infos[i]);
        }
    }
}
