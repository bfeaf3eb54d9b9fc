/*
 * Drives pooled screen text in one of two modes. A damage number rises and fades. A message box
 * stays pinned to the screen position of an object it follows. Both return to ScrPoolManger when
 * their time runs out; the message box also returns as soon as its object is destroyed or
 * inactive.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飙血飘字 / 小兵的对话框, 用完回到内存池
/// </summary>
public class FloatingText : MonoBehaviour
{
    public Text text;
    //飘字上升的速度
    public float 上升速度 = 60f;
    //飘字存在的时间
    public float 存在时间 = 1f;

    private float ls_剩余时间;
    private bool 是否对话框;
    private Camera ls_Camera;
    private GameObject ls_跟随Obj;

    public void Set飙血(string cText, Color cColor)
    {
        是否对话框 = false;
        text.text = cText;
        text.color = cColor;
        ls_剩余时间 = 存在时间;
    }

    public void SetMsgBox(string cText, Color cColor, Camera cCamera, GameObject cObj, float c销毁时间)
    {
        是否对话框 = true;
        text.text = cText;
        text.color = cColor;
        ls_Camera = cCamera;
        ls_跟随Obj = cObj;
        // A time of zero or less falls back to three times 存在时间, which is 3 s with the default of
        // 1.
        ls_剩余时间 = c销毁时间 > 0 ? c销毁时间 : 存在时间 * 3;
    }

    void Update()
    {
        ls_剩余时间 -= Time.deltaTime;
        // && binds tighter than ||, so the object check applies only to message boxes.
        if (ls_剩余时间 <= 0 || 是否对话框 && (ls_跟随Obj == null || !ls_跟随Obj.activeInHierarchy))
        {
            ScrPoolManger.instance.JoinPool(gameObject);
            return;
        }
        if (是否对话框)
        {
            transform.position = ls_Camera.WorldToScreenPoint(ls_跟随Obj.transform.position);
        }
        else
        {
            transform.position += new Vector3(0, 上升速度 * Time.deltaTime, 0);
            Color c = text.color;
            // Alpha is remaining time over total time. For example, 0.25 s left of 1 s gives 0.25.
            text.color = new Color(c.r, c.g, c.b, ls_剩余时间 / 存在时间);
        }
    }
}
