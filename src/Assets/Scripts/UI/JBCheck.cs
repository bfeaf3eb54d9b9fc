/*
 * Records the screen position of every mouse-button press, and of each new first touch on mobile
 * when touches are not turned into mouse events. It keeps the last 100 samples. If any exact
 * position appears at least 10 times among them, it shows a message and returns to the start
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class JBCheck : MonoBehaviour
{
    void Start()
    {
        positions.Clear();
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0)|| Input.GetMouseButtonDown(1))
        {
            AddSample(Input.mousePosition);
        }
        if (Application.isMobilePlatform && !Input.simulateMouseWithTouches && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) //判断是否为手机系统平台
        {
            AddSample(Input.GetTouch(0).position);
        }
    }
    List<Vector3> positions = new List<Vector3>();
    /// <summary>
    /// Once 100 samples are stored, the oldest is dropped before the new one is added, so the check
    /// covers only the latest 100.
    /// </summary>
    public void AddSample(Vector3 vector3)
    {
        if (positions.Count >= 100) //设置列表排除旧数据
        {
            positions.RemoveAt(0);
            positions.Add(vector3);
        }
        else
        {
            positions.Add(vector3);
        }
        // The check runs after every sample, so the action fires again on every later press while
        // the repeated position still appears 10 or more times in the window.
        if (!CheckList(positions)) //达到10次，退出游戏
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(882),35,1, "普通弹窗", null);
            GameManager.Instance.BackStartPanel();
        }
    }
    /// <summary>
    /// 检测数据里是否存在相同坐标达到10个的情况
    /// </summary>
    /// <param name="List"></param>
    /// <returns></returns>
    public bool CheckList(List<Vector3> List)
    {
        Dictionary<Vector3, int> checkDic = new Dictionary<Vector3, int>();
        foreach (Vector3 vector3 in List)
        {
            if (checkDic.ContainsKey(vector3))
            {
                checkDic[vector3] += 1;
            }
            else
            {
                checkDic.Add(vector3, 1);
            }
        }
        foreach (KeyValuePair<Vector3, int> single in checkDic)
        {
            if (single.Value >= 10)
            {
                return false;
            }
        }
        return true;
    }
}
