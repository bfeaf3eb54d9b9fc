/*
 * Shows one activity product as a selectable list entry with its icon, name and a status label.
 * Selecting the toggle hands the stored Product to ActivityTipIteamInfo so the detail view
 * updates. UpdateActivityInfo must run first so that _info is set.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ChatApp.Shared;
using ZendaNix;

public class ActivityIteam : MonoBehaviour
{
    public Image Img;
    public Toggle Select;
    public Text Name;
    public Text state;

    public Product _info;

    void Start()
    {
        Select.onValueChanged.AddListener(delegate (bool value)
        {

            // Only the switch to selected triggers an update; deselecting does nothing.
            if (value)
            {
                //更新信息 
                ActivityTipIteamInfo.Instance.UpdateTipInfo(_info);
            }

        });
    }

    public void UpdateActivityInfo(Product info)
    {
        _info = info;
        Img.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.ItemId));
        Name.text = GameData.GetIteamName(info.ItemId);

        // Status checks run in priority order: sold out, then purchase limit reached, then
        // expired. For example, an item with LeftNum 0 that has also expired shows only the
        // sold-out text.
        if (info.LeftNum <= 0)
        {
            state.gameObject.SetActive(true);
            state.text = TextDataManger.Instance.LocalLanguageDesc(802);    //已售罄
        }
        else if (DF.playerData.hasBuyACIteam.ContainsKey(info.Amount) && DF.playerData.hasBuyACIteam[info.Amount] >=
                 info.LimitTimes)
        {
            state.gameObject.SetActive(true);
            state.text = TextDataManger.Instance.LocalLanguageDesc(803);    //已购买过
        }
        else if ((info.ExpireDate - DateTime.Now).TotalSeconds <= 0)
        {
            state.gameObject.SetActive(true);
            state.text = TextDataManger.Instance.LocalLanguageDesc(804);    //已结束
        }
        else
        {
            // A status is shown only when one of the checks matches; otherwise the label is
            // hidden.
            state.gameObject.SetActive(false);
        }
    }
}
