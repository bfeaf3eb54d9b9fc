/*
 * Every 500 ms, sets each reward button's look from a state list filled in Start with 1, 0, 1, 1.
 * State 1 enables the button and shows localized text 237; any other value disables it and shows
 * 累计时间 as hours : minutes : seconds.
 */
using System;
using System.Collections.Generic;
using MagicOnion.Client;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;


public class ActivityOnlineTimeInfo_cc : MonoBehaviour
{
    private int 累计时间 = 900;

    /// <summary>
    /// Four entries from Start; 每个按钮 and 按钮Text need at least as many items, since both are indexed
    /// by the same position.
    /// </summary>
    private List<int> 每个广告的状态 = new List<int>();
    public List<Button> 每个按钮 = new List<Button>();
    public List<Text> 按钮Text = new List<Text>();

    // 定义时间间隔，类似于 `SendInterval` 函数
    private int nextSendTickCount = Environment.TickCount;
    private const int timeSpanMs = 500;  // 间隔为 500ms

    private void Start()
    {
        每个广告的状态.Add(1);
        每个广告的状态.Add(0);
        每个广告的状态.Add(1);
        每个广告的状态.Add(1);
    }

    void Update()
    {
        // 检查是否该执行任务
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;  // 如果还没到时间，跳过执行
        }

        for (int i = 0; i < 每个广告的状态.Count; i++)
        {
            使按钮变化(i, 每个广告的状态[i]);
        }

        // 更新下次执行的时间
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }


    //按钮领取
    public void 使按钮变化(int 按钮id, int 按钮状态)
    {
        //1可以点击
        if (按钮状态 == 1)
        {
            每个按钮[按钮id].interactable = true;
            每个按钮[按钮id].image.color = Color.white;
            按钮Text[按钮id].color = Color.black;
            按钮Text[按钮id].text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(237);
        }
        else
        {
            每个按钮[按钮id].interactable = false;
            每个按钮[按钮id].image.color = Color.black;
            按钮Text[按钮id].color = Color.white;
            // No zero padding, so 900 shows as 0 : 15 : 0.
            按钮Text[按钮id].text = 累计时间 / 3600 + " : " + 累计时间 % 3600 / 60 + " : " + 累计时间 % 3600 % 60;
        }
    }
}
