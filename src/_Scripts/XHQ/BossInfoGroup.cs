/*
 * Fills one row of Text fields from a BossInfo, turning each number into text with ToString.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossInfoGroup : MonoBehaviour
{
    public Text type;
    public Text attack;
    public Text moveSpeed;
    public Text hp;
    public Text attackSpeed;
    public Text attackDistance;

    public  void UpdateBossInfoData(BossInfo info) 
    {
        type.text = info.typeName;
        attack.text = info.atk.ToString();
        moveSpeed.text = info.moveSP.ToString();
        // hp is displayed multiplied by 88; for example, a stored 5 shows as 440.
        hp.text= (info.hp*88).ToString();
        attackSpeed.text = info.atksp.ToString();
        attackDistance.text = info.atkRG.ToString();
    }
}
