/*
 * Runs named countdowns on a lazily created object that survives scene loads. AddTimer starts a
 * countdown, or adds to the remaining time if that name is still running. Update subtracts scaled
 * frame time from each countdown; at zero or below it removes the entry before calling its
 * callback. Destroy cancels a countdown without calling back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按名字管理的倒计时
/// </summary>
public class TimerManager : MonoBehaviour
{
    private class Timer
    {
        public float left;
        public Action callback;
    }

    private static TimerManager instance;
    private readonly Dictionary<string, Timer> timers = new Dictionary<string, Timer>();

    public static TimerManager Instance
    {
        get
        {
            // Created on first access, then kept across scene loads.
            if (instance == null)
            {
                GameObject go = new GameObject("TimerManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TimerManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// 添加倒计时, 同名的倒计时还在走时把时间加上去(可为负), 到时回调
    /// </summary>
    public void AddTimer(string key, float time, Action callback = null)
    {
        if (timers.TryGetValue(key, out Timer timer))
        {
            // Example: 3 s left plus AddTimer(key, -1) leaves 2 s. A null callback keeps the
            // existing one.
            timer.left += time;
            if (callback != null)
            {
                timer.callback = callback;
            }
            return;
        }
        timers.Add(key, new Timer { left = time, callback = callback });
    }

    /// <summary>
    /// 回调带上倒计时的名字
    /// </summary>
    public void AddTimer(string key, int time, Action<string> callback)
    {
        // The wrapper captures key, so the callback receives the timer's name.
        AddTimer(key, time, callback == null ? null : (Action)(() => callback(key)));
    }

    /// <summary>
    /// 剩余时间, 没有或已结束为0
    /// </summary>
    public float GetTimerLeft(string key)
    {
        return timers.TryGetValue(key, out Timer timer) ? Mathf.Max(timer.left, 0f) : 0f;
    }

    public void Destroy(string key)
    {
        timers.Remove(key);
    }

    private void Update()
    {
        // Keys are copied so callbacks may add or remove timers. The TryGetValue check skips any
        // timer removed earlier in this pass.
        foreach (string key in new List<string>(timers.Keys))
        {
            if (!timers.TryGetValue(key, out Timer timer))
            {
                continue;
            }
            timer.left -= Time.deltaTime;
            if (timer.left <= 0f)
            {
                // Removing before the callback lets the callback start a new timer with the same
                // name.
                timers.Remove(key);
                timer.callback?.Invoke();
            }
        }
    }
}
