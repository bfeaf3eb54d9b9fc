using UnityEngine;

/// <summary>
/// 特效到时间后 回到内存池 或者 销毁自己
/// </summary>
public class ScrDestroyMyself : MonoBehaviour
{
    private bool 是否回到内存池;
    private bool 倒计时阀;
    private float 剩余时间;

    /// <summary>
    /// 由内存池取出时调用
    /// </summary>
    /// <param name="c是否回到内存池">true 回到内存池, false 销毁</param>
    /// <param name="c是否倒计时">开始倒计时</param>
    /// <param name="c销毁时间">秒</param>
    public void 构建内存池实例化(bool c是否回到内存池, bool c是否倒计时, float c销毁时间)
    {
        是否回到内存池 = c是否回到内存池;
        倒计时阀 = c是否倒计时;
        剩余时间 = c销毁时间;
    }

    void Update()
    {
        if (!倒计时阀)
        {
            return;
        }
        剩余时间 -= Time.deltaTime;
        if (剩余时间 > 0)
        {
            return;
        }
        倒计时阀 = false;
        if (是否回到内存池)
        {
            ScrPoolManger.instance.JoinPool(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
