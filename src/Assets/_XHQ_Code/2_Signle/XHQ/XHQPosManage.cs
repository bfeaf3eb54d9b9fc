/*
 * Holds the path waypoints and returns the one after a given waypoint, wrapping from the last one
 * back to index 1; Instance is set in Awake.
 */
using System;
using ZendaNix;
using UnityEngine;
using ATM;
using Random = UnityEngine.Random;

public class XHQPosManage : MonoBehaviour
{
    public static XHQPosManage Instance;

    void Awake()
    {
        Instance = this;
    }

    public Transform[] LuJing;

    public Transform 获得一个下面要去的点(Transform cTransform)
    {
        for (int i = 0; i < LuJing.Length; i++)
        {
            if (cTransform == LuJing[i])
            {
                if (i == (LuJing.Length - 1)) //绕回去
                {
                    return LuJing[1];
                }
                else
                {
                    return LuJing[i + 1];
                }
            }
        }
        // A transform not in the list also gets LuJing[1], so LuJing[0] is never returned, and the
        // array needs at least two entries.
        return LuJing[1];
    }
}
