/*
 * Adds unscaled frame time to DF.totalTime while toggle is on, so a zero timeScale does not stop
 * the count. It runs on a lazily created object that survives scene loads.
 */
using UnityEngine;

/// <summary>
/// 在线总时长计时 (DF.totalTime, 距上次领取挂机奖励的秒数), toggle 打开时累加
/// </summary>
public class TimerTotalManger : MonoBehaviour
{
    private static TimerTotalManger instance;
    public bool toggle;

    public static TimerTotalManger Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("TimerTotalManger");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TimerTotalManger>();
            }
            return instance;
        }
    }

    private void Update()
    {
        if (toggle)
        {
            DF.totalTime += Time.unscaledDeltaTime;
        }
    }
}
