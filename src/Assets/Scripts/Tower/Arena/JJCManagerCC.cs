/*
 * Runs an arena match between the player's towers (pTr_z) and the opponent's (eTr_z). Start builds
 * each tower's attributes by list index from DF.pDt or DF.eDt. Update ends the match once every
 * tower on one side has HpCur at 0 or below; the player's side is checked first, so a mutual wipe
 * counts as a loss. The end reports the result, stores the returned rank points and returns to the
 * main scene. JJC飙血ShowFloatingText places pooled text at the screen position of a world point.
 */
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;

/// <summary>
/// 竞技场 战斗管理
/// Family 0 = 玩家的塔 pTr_z, Family 1 = 对手的塔 eTr_z
/// </summary>
public class JJCManagerCC : MonoBehaviour
{
    public static JJCManagerCC Instance;
    public List<ScrTower2CC> pTr_z = new List<ScrTower2CC>();
    public List<ScrTower2CC> eTr_z = new List<ScrTower2CC>();
    public GameObject 飙血节点;

    private Camera MCamera;
    /// <summary>
    /// Set when the match ends, so Update stops checking and the end runs once.
    /// </summary>
    private bool 比赛结束阀;

    void Awake()
    {
        Instance = this;
        MCamera = Camera.main;
    }

    void Start()
    {
        for (int i = 0; i < pTr_z.Count; i++)
        {
            pTr_z[i].OOSetAttr(Get塔的属性(DF.pDt, i, 0));
        }
        for (int i = 0; i < eTr_z.Count; i++)
        {
            eTr_z[i].OOSetAttr(Get塔的属性(DF.eDt, i, 1));
        }
    }

    TrAttr Get塔的属性(DefaultPlayerData cPdt, int cTrID, int cFamily)
    {
        // List index 0 maps to TowerType 1, and the skill list is copied, not shared with the
        // player data.
        return new TrAttr()
        {
            Type = (TowerType)(cTrID + 1),
            Family = cFamily,
            HpMax = (float)cPdt.DataTrHpMax[cTrID],
            HpCur = (float)cPdt.DataTrHpMax[cTrID],
            AtkAA = (int)cPdt.DataTrAtt[cTrID],
            AtkSP = (float)cPdt.DataTrAttSP[cTrID],
            AtkRG = (float)cPdt.DataTrAttRG[cTrID],
            SkIds = new List<int>(cPdt.Sklist[cTrID]),
        };
    }

    void Update()
    {
        if (比赛结束阀)
        {
            return;
        }
        if (全部阵亡(pTr_z))
        {
            比赛结束(false);
        }
        else if (全部阵亡(eTr_z))
        {
            比赛结束(true);
        }
    }

    bool 全部阵亡(List<ScrTower2CC> cTr_z)
    {
        // TrueForAll returns true for an empty list, so a side with no towers counts as defeated
        // at once.
        return cTr_z.TrueForAll(t => t.Trdf.HpCur <= 0);
    }

    //比赛结束 上报结果 回到主场景
    async void 比赛结束(bool isWin)
    {
        // Set before the await, so frames that run while the request is pending do not end the
        // match again.
        比赛结束阀 = true;
        DF.PVPOver = true;
        DF.jjcScore = (await NetManager.Instance.GameService.Battle(DF.enemyData.UserID, isWin)).RankPoint;
        GameManager.Instance.UpdateGameData();
        GameManager.Instance.BackGameScence();
    }

    public void JJC飙血ShowFloatingText(Vector3 cPosition, string cText, Color color, float cSize)
    {
        if (!DF.Eff_伤害文字_阀)
        {
            return;
        }
        GameObject HurtObj = ScrPoolManger.instance.OutPool("FloatingText");
        if (HurtObj != null)
        {
            float R = Utils.GetR(0.3f * cSize, 0.5f * cSize);
            Vector3 vec = new Vector3(Utils.GetR(-10f, 10f), Utils.GetR(10f, 30f), 0f);
            HurtObj.transform.SetParent(飙血节点.transform);
            HurtObj.transform.localScale = new Vector3(R, R, 0.3f);
            // WorldToScreenPoint gives screen coordinates, so the vec offset is in screen units,
            // not world units.
            HurtObj.transform.position = MCamera.WorldToScreenPoint(cPosition) + vec;
            HurtObj.GetComponent<FloatingText>().Set飙血(cText, color);
        }
    }
}
