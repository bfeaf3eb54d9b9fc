/*
 * On start, destroys the timers keyed "goldenBtn" and "skillBtn" and removes a time-dictionary
 * entry, logging whether that removal succeeded. It then wires the back button to return to the
 * game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaNix;

public class XHQBackPanel : MonoBehaviour
{
    public Button backBtn;

    void Start()
    {
        TimerManager.Instance.Destroy("goldenBtn");
        TimerManager.Instance.Destroy("skillBtn");
        bool isTrue = ZendaNix.Utils.RemoveTimeDicByKey("每一波敌人的CD");
        if (isTrue)
        {
            Debug.Log(string.Format("移除计时器 : {0} ", isTrue));
        }
        else
        {
            Debug.Log(string.Format("移除计时器 : {0} ", isTrue));
        }
        backBtn.onClick.AddListener(() => {
            GameManager.Instance.BackGameScence(false);
        });
    }
}
/// <summary>
/// Plain data holder with public fields and no behavior.
/// </summary>
public class XHQRankInfo
{
    public string name;        //名字
    public long coinNum;    //金额
    public int peopleNum;
    public int IntNum;
    public int enemyNum;        //击败怪物
}
