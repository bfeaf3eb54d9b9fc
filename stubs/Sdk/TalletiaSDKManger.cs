// Stand-in for the Talletia sign-in/ad SDK: nobody is signed in unless a test calls SignIn; ads are always ready and report "watched" to AdsManager.
using System;
using UnityEngine;

public class TalletiaSDKManger
{
    public static TalletiaSDKManger instance = new TalletiaSDKManger();

    // SDK user signed in by a test's own call; null = not signed in (the account login in LoginUI is the way in)
    public string signedInUserId;

    public void SignIn(string userId)
    {
        signedInUserId = userId;
    }

    public void LoginIn()
    {
        if (signedInUserId == null)
        {
            return;
        }
        string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        GameManager.Instance.OnLeChenLogin(1, 0, string.Empty, timestamp, signedInUserId); // the gateway stand-in refuses SDK logins
    }

    public void LoadInfo(LoadType type)
    {
        Debug.Log("TalletiaSDK LoadInfo " + type);
    }

    public bool HasAds()
    {
        return true;
    }

    public void ShowAds()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.IsOver = true;
        }
    }

    // SDK 的退出确认后回调游戏: 断开服务器再退出
    public void ExitGame()
    {
        GameManager.Instance.CloseClient();
    }
}
