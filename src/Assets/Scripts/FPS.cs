/*
 * Counts frames over at least half a second of unscaled time. It then shows the average rate and
 * sets DF.Eff_飙血特效_fps to whether the rate reached 最低帧率.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示帧率, 帧率过低时关闭飙血特效
/// </summary>
public class FPS : MonoBehaviour
{
    public Text fpsText;
    //低于这个帧率 关闭飙血特效
    public float 最低帧率 = 20f;
    private float 刷新间隔 = 0.5f;
    private float ls_累计时间;
    private int ls_累计帧数;

    void OnDisable()
    {
        DF.Eff_飙血特效_fps = true;
        fpsText.text = "";
    }

    void Update()
    {
        ls_累计帧数++;
        ls_累计时间 += Time.unscaledDeltaTime;
        if (ls_累计时间 < 刷新间隔)
        {
            return;
        }
        // Example: 12 frames in 0.52 s gives 23.07. That is shown as 23 and, with the default 20,
        // leaves the effect on.
        float fps = ls_累计帧数 / ls_累计时间;
        fpsText.text = "FPS:" + (int)fps;
        DF.Eff_飙血特效_fps = fps >= 最低帧率;
        ls_累计时间 = 0;
        ls_累计帧数 = 0;
    }
}
