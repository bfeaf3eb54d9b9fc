/*
 * Fills one leaderboard row from a server Player: the nickname, a score chosen by DF.rankSelect,
 * and the levels of the first four towers.
 */
using ATM;
using ChatApp.Shared;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel_PlayerInfo : MonoBehaviour
{
    public Text rank, score, username;
    public Text icon_bao, icon_mo, icon_she, icon_pao;
    public void UpdateInfo(Player info)
    {
        username.text =info.Nickname;
        if (DF.rankSelect == RankSelect.Layer)
        {
            score.text = info.Layer.ToString();
        }
        else
        {
            score.text = info.RankPoint.ToString();
        }
        // A row whose nickname matches the local name is drawn red. The else branch resets the
        // colours to white because rows are reused between pages.
        if (info.Nickname== DF.playerData.Name)
        {
            rank.color = Color.red;
            score.color = Color.red;
            username.color = Color.red;
        }
        else
        {
            rank.color = Color.white;
            score.color = Color.white;
            username.color = Color.white;
        }
        // TowersData must hold at least four entries, read in fixed order into the four icon
        // labels.
        List<TowerAttr> towerList = info.TowersData;
         icon_bao.text = towerList[0].Level.ToString();
        icon_mo.text = towerList[1].Level.ToString();
        icon_she.text = towerList[2].Level.ToString();
         icon_pao.text = towerList[3].Level.ToString();
    }

}
