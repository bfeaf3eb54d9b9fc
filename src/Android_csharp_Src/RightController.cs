/*
 * Shifts this panel left on screens wider than 1.8:1 when DF.刘海偏移开关 is on, and passes the same
 * offset to MaskController.UpdateWight; otherwise both are reset to zero.
 */
using UnityEngine;

public class RightController : MonoBehaviour
{
    public static RightController instance;
    // Start is called before the first frame update
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        CheckTransform();
    }

    public void CheckTransform()
    {
        // For 2400x1080: (2400 - 1080 * 1.8) / 4 = (2400 - 1944) / 4 = 114, so the panel moves to
        // -114 and the mask gets 114.
        float x = ((Screen.width - Screen.height* 1.8f) / 4.0f);
        if ((float)Screen.width / Screen.height> 1.8 && DF.刘海偏移开关 == true)
        {
            
            Debug.LogWarning(GetComponent<RectTransform>().anchoredPosition);
            GetComponent<RectTransform>().anchoredPosition = new Vector2(-x, 0);
            Debug.LogWarning(GetComponent<RectTransform>().anchoredPosition);
            MaskController.instance.UpdateWight(x);
            return;
        }
        // Because this branch resets both, calling CheckTransform again after the switch is turned
        // off undoes an earlier shift.
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        MaskController.instance.UpdateWight(0);
        
        
    }
}
