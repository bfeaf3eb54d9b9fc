/*
 * Shifts this RectTransform left on screens wider than 1.8:1 when DF.刘海偏移开关 is set, and centres it
 * otherwise; Start applies it once, and the public CheckTransform can run it again.
 */
using UnityEngine;

public class BtnGroupTransformContoller : MonoBehaviour
{
    public static BtnGroupTransformContoller instance;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        CheckTransform();
    }

    public void CheckTransform()
    {
        // For a 2400x1080 screen, 1080*1.8 = 1944 and (2400-1944)/4 = 114, so the anchored x
        // becomes -114.
        float offset = (float)((Screen.width - Screen.height * 1.8) / 4f);
        if (((float)Screen.width / Screen.height) > 1.8f && DF.刘海偏移开关)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-offset, 0);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }

    }
}
