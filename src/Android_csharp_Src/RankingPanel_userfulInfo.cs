/*
 * Fills the player's own summary row from local PlayerData rather than server data, with the rank
 * label hidden.
 */
using ATM;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel_userfulInfo : MonoBehaviour
{
    public Text rank, username,score;
    public Text icon_bao, icon_mo, icon_she, icon_pao;

    public void UpdateInfo(PlayerData info)
    {
        username.text = info.Name;
        // DF.jjcScore is shown first and is replaced by DataBoNum in layer mode; Lever must hold
        // at least four entries.
        score.text = DF.jjcScore.ToString();
        rank.gameObject.SetActive(false);
        if (DF.rankSelect == RankSelect.Layer)
        {
            score.text = info.DataBoNum.ToString();
        }
        icon_bao.text = info.Lever[0].ToString();
        icon_mo.text = info.Lever[1].ToString();
        icon_she.text = info.Lever[2].ToString();
        icon_pao.text = info.Lever[3].ToString();
    }
}
