/*
 * Logs a running counter once per second for the point numbered index, while that point is held or
 * touched. Test1 and Test2 set the two flags from outside. Each second, a set PointDown adds one,
 * and a single active touch with PointEnter set adds another. Both can add within the same second.
 */
using System;
using UnityEngine;

public class TestPoint : MonoBehaviour
{
    private int num;
    public int index;
    private bool PointDown;
    private bool PointEnter;
    private int nextSendTickCount = Environment.TickCount;
    const int timeSpanMs = 1000;   // 发送间隔时间

    // Update is called once per frame
    void Update()
    {

        // The counter advances at most once every timeSpanMs, however many frames pass.
        if (Environment.TickCount <= nextSendTickCount)
            return;

        nextSendTickCount = Environment.TickCount + timeSpanMs;


        if (PointDown)
        {
            num++;
            Debug.Log("  Index :  " + index + " num : " + num);
        }

        // With no touches, only the PointDown count applies this tick.
        if (Input.touchCount<=0)
            return;

        if (Input.touchCount == 1 && PointEnter)
        {
            num++;
            Debug.Log("  Index :  " + index +"  num : " + num);
        }

    }

    public void Test1(bool tog)
    {
        PointDown = tog;
    }

    public void Test2(bool tog)
    {
        PointEnter = tog;
    }
}
