/*
 * Builds the board at startup as a 15 × 9 grid of tiles from the 小格子z prefabs, each parented under
 * XHQManage.Instance.格子__. Ring and position decide which prefab and scale each tile gets. The
 * array needs at least six entries because index 5 is used, and XHQManage.Instance must already be
 * set.
 */
using System;
using UnityEngine;
using ATM;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class XHQMapCreate : MonoBehaviour
{
    public Transform[] 小格子z;
    /// <summary>
    /// Tile (j, i) is placed at (2j, −0.5, 2i), so x spans −14 to 14 and z spans −8 to 8.
    /// </summary>
    private float 行间距 = 2;

    void Start()
    {
        for (int i = -4; i <= 4; i++)
        {
            for (int j = -7; j <= 7; j++)
            {
                if (j == -7 || j == 7 || i == -4 || i == 4) //周边
                {
                    // The outermost ring uses prefab 1 at full height, with y scale 1.
                    Transform cTr_z = Object.Instantiate(小格子z[1], new Vector3(j * 行间距, -0.5f, i * 行间距), Quaternion.identity);
                    cTr_z.transform.SetParent(XHQManage.Instance.格子__);
                    cTr_z.localScale = new Vector3(1.8f, 1, 1.8f);
                }
                else if (j == -6 || j == 6 || i == -3 || i == 3) //第二圈
                {
                    // The second ring uses prefab 2, flattened to a y scale of 0.6.
                    Transform cTr_z = Object.Instantiate(小格子z[2], new Vector3(j * 行间距, -0.5f, i * 行间距), Quaternion.identity);
                    cTr_z.transform.SetParent(XHQManage.Instance.格子__);
                    cTr_z.localScale = new Vector3(1.8f, 0.6f, 1.8f);
                }
                else if (i >= -1 && i <= 1) //两边
                {
                    // In rows −1 to 1, columns 4 and 5 on each side use prefab 3 at the four (±4,
                    // ±1) tiles and prefab 5 elsewhere; for example, (5, 0) gets prefab 5.
                    if (j >= 4 || j <= -4)
                    {
                        if ((j == 4 && i == -1) || (j == -4 && i == -1) || (j == 4 && i == 1) || (j == -4 && i == 1))
                        {
                            Transform cTr_z = Object.Instantiate(小格子z[3], new Vector3(j * 行间距, -0.5f, i * 行间距), Quaternion.identity);
                            cTr_z.transform.SetParent(XHQManage.Instance.格子__);
                            cTr_z.localScale = new Vector3(1.8f, 0.6f, 1.8f);
                        }
                        else
                        {
                            Transform cTr_z = Object.Instantiate(小格子z[5], new Vector3(j * 行间距, -0.5f, i * 行间距), Quaternion.identity);
                            cTr_z.transform.SetParent(XHQManage.Instance.格子__);
                            cTr_z.localScale = new Vector3(1.8f, 0.6f, 1.8f);
                        }
                    }
                    else
                    {
                        // Inner tiles use prefab 0 and keep the prefab's own scale.
                        Transform cTr_z = Object.Instantiate(小格子z[0], new Vector3(j * 行间距, -0.5f, i * 行间距), Quaternion.identity);
                        cTr_z.transform.SetParent(XHQManage.Instance.格子__);
                    }
                }
                else
                {
                    Transform cTr_z = Object.Instantiate(小格子z[0], new Vector3(j * 行间距, -0.5f, i * 行间距), Quaternion.identity);
                    cTr_z.transform.SetParent(XHQManage.Instance.格子__);
                }
            }
        }
    }
}
