/*
 * Fills the player's own arena row. The rank shown comes from DF.jjcScore, not from info, and the
 * first four entries of Lever must exist.
 */
using UnityEngine;
using UnityEngine.UI;
using ChatApp.Shared;

public class JJCPanel_userfulInfo : MonoBehaviour
{
    public Text rank;
    public Text username;
    public Text icon_bao;
    public Text icon_mo;
    public Text icon_she;
    public Text icon_pao;
    public void UpdateInfo(ATM.PlayerData info)
    {
        rank.text = DF.jjcScore.ToString();
        username.text = info.Name;
        icon_bao.text = info.Lever[0].ToString();
        icon_mo.text = info.Lever[1].ToString();
        icon_she.text = info.Lever[2].ToString();
        icon_pao.text = info.Lever[3].ToString();
    }
}
