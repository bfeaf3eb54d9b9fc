// Stand-in for the Talletia sign-in/ad SDK: signs in the platform user named by the env var TALLETIA_USER (none named: the login fails); ads are always ready and report "watched" to AdsManager.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class TalletiaSDKManger
{
    public static TalletiaSDKManger instance = new TalletiaSDKManger();

    // the signature the SDK gives with a login (key shared with the gateway stand-in, which checks it with this function)
    public static string Sign(string userId, string timestamp)
    {
        return Convert.ToHexString(HMACSHA256.HashData(Encoding.UTF8.GetBytes("talletia-stand-in"), Encoding.UTF8.GetBytes(userId + "|" + timestamp)));
    }

    public void LoginIn()
    {
        string userId = Environment.GetEnvironmentVariable("TALLETIA_USER");
        if (string.IsNullOrEmpty(userId))
        {
            GameManager.Instance.OnLeChenLogin(0, 0, string.Empty, string.Empty, string.Empty);
            return;
        }
        string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        GameManager.Instance.OnLeChenLogin(1, 0, Sign(userId, timestamp), timestamp, userId);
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
