/*
 * Keeps the attributes of the towers in Tr_z in step with DF.pDt. Awake sets each tower from its
 * array index. Update, at most once per 500 ms, rebuilds each tower's attributes while carrying
 * over its current HP.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主场景 4个塔的管理
/// </summary>
public class ScrTrManageCC : MonoBehaviour
{
    public static ScrTrManageCC Instance;
    //太阳塔 魔法塔 弓箭塔 大炮塔
    public ScrTowerCC[] Tr_z;
    //小兵出生在塔的周围
    public Transform[] 塔的周围兵点;
    //正在飞行中的箭
    public List<GameObject> bulletPool_work = new List<GameObject>();

    /// <summary>
    /// TickCount counts milliseconds, so starting at the current tick makes the first refresh
    /// happen as soon as the tick advances.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;
    const int timeSpanMs = 500;

    void Awake()
    {
        Instance = this;
        for (int i = 0; i < Tr_z.Length; i++)
        {
            Tr_z[i].SetAttr(Get塔的属性(i));
        }
    }

    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        //属性跟随 DF.pDt 刷新, 当前血量以 DF.playerData 为准
        for (int i = 0; i < Tr_z.Length; i++)
        {
            var ls_attr = Get塔的属性(i);
            // Without this line, each rebuild would reset HpCur to HpMax every half second.
            ls_attr.HpCur = Tr_z[i].attr.HpCur;
            Tr_z[i].attr = ls_attr;
        }
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    TempTowerAttr Get塔的属性(int cTrID)
    {
        // Index 0 maps to TowerType 1, so tower i reads entry i of every DF.pDt array.
        return new TempTowerAttr()
        {
            Type = (TowerType)(cTrID + 1),
            HpMax = DF.pDt.DataTrHpMax[cTrID],
            HpCur = DF.pDt.DataTrHpMax[cTrID],
            Atk = DF.pDt.DataTrAtt[cTrID],
            AtkSP = DF.pDt.DataTrAttSP[cTrID],
            AtkRG = DF.pDt.DataTrAttRG[cTrID],
            BombRG = 3,
        };
    }
}
