/*
 * Handles what happens after a rewarded ad ends, and shows the next ad. IsOver is a public flag
 * that Update polls, so the end-of-ad work runs inside Unity's frame loop through AdOver, using
 * the skip flag from DF.isSkip. AdOver branches on DF.AdsType. Some types give their reward
 * locally and return. The rest report to the server and react to its reply. ShowRewardAd plays an
 * ad only when the SDK manager reports that one is ready.
 */
using UnityEngine;
using ChatApp;
using static NetManager;
using System;


public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    /// <summary>
    /// Set to true to ask for end-of-ad handling; Update clears it and calls AdOver once for each
    /// time it is set.
    /// </summary>
    public bool IsOver=false;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (IsOver)
        {
            // Cleared before AdOver runs, so one signal triggers exactly one call even though
            // AdOver returns at its first await.
            IsOver = false;
            AdOver(DF.isSkip);
        }
    }


    public  async void AdOver(bool isSkip)
    {
        // Types 0, 3 and 6 never contact the server. They only prepare the next ad, and types 3
        // and 6 first ask GameManager for their reward.
        if (DF.AdsType == 0)
        {
            LoadRewardAd();
            return;
        }
        if (DF.AdsType == 3)
        {
            GameManager.Instance.DoubleAwardAds(1);
            LoadRewardAd();
            return;
        }
        
        if (DF.AdsType == 5)
        {
            LoadRewardAd();
            if (NewShopPanel.Instance != null)
            {
                NewShopPanel.Instance.RefuseStarPanel();
                return;
            }
        }
        if (DF.AdsType == 6)
        {
            LoadRewardAd();

            GameManager.Instance.WatchADSXhqNum();
            return;
        }
        // Other types report to the server here. A null reply and a Result other than 1 both play
        // the error sound and show a localized message; they differ only in the text id (371
        // against 370).
        var reply = await NetManager.Instance.GameService.PangolinEnd(DF.AdsType, isSkip);
        if (reply != null)
        {
            if (DF.AdsType == 1 || DF.AdsType == 2)
            {
                // Types 1 and 2 register a timer keyed ADSBtnFA with value 30; its callback has no
                // effect.
                TimerManager.Instance.AddTimer("ADSBtnFA", 30, () => {
                    return;
                });
            }

            if (reply.Result == 1)
            {
                GameManager.Instance.OnAdsOver(reply);
            }
            else
            {
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(370));
            }
        }
        else
        {
            AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(371));
        }
        // Reached after every server-reported ending, whether it succeeded or failed, so the next
        // ad is requested in both cases.
        LoadRewardAd();
    }


    public bool IsInitSuccess()
    {
        return false;
    }

    /// <summary>
    /// 加载激励广告
    /// </summary>
    public void LoadRewardAd()
    {
        // Only checks whether an ad is available and logs it; no load call is made here.
        if (TalletiaSDKManger.instance.HasAds())
        {
            Debug.Log("广告加载完毕");
        }
    }

    /// <summary>
    /// 显示激励广告
    /// </summary>
    /// <param name="isSkip"></param>
    public void ShowRewardAd(bool isSkip)
    {
        if (TalletiaSDKManger.instance.HasAds())
        {

            TalletiaSDKManger.instance.ShowAds();
        }
        else {
            GameManager.Instance.ShowHUD("广告还未准备好 , 请稍等 !! ");
        }
    }
}
