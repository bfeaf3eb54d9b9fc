/*
 * Shows or hides every object in 零碎 according to DF.Eff_小兵高显, so a change to the flag takes effect
 * without a scene reload. Instance is set in Awake, so the last object to wake replaces any
 * earlier one.
 */
using ZendaNix;
using UnityEngine;
public class YouHuaXingNeng_Cemetery_Scene : MonoBehaviour
{
    public GameObject[] 零碎;


    #region 单例模式 mono版

    public static YouHuaXingNeng_Cemetery_Scene Instance;
    void Awake()
    {
        Instance = this;
    }

    #endregion

    #region 外挂统计
    private const int timeSpanMs = 200; // 0.2秒(200毫秒) 外挂统计刷新率
    private int nextSendTickCount = System.Environment.TickCount;
    #endregion


    void Update()
    {
        #region 外挂统计
        // Unlike the tower script, this throttle is reset on every pass, so the loop runs at most
        // once every 200 ms.
        if (System.Environment.TickCount <= nextSendTickCount)//每隔0.2秒执行一次  
        {
            return;
        }
        #endregion

        #region 小兵高显
        // The check runs on each pass even when the flag has not changed, so objects switched on
        // or off elsewhere are put back to match the flag.
        if (DF.Eff_小兵高显)
        {
            for (int i = 0; i < 零碎.Length; i++)
            {
                零碎[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < 零碎.Length; i++)
            {
                零碎[i].SetActive(false);
            }
        }
        #endregion




        #region 外挂统计
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
        #endregion


    }

}
