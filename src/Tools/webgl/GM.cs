using ChatApp.Server;
using Grpc.Core;
using MagicOnion.Client;
using UnityEngine;

public class GM : MonoBehaviour
{
    string IP = System.Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
    int 端口 = 6646;
    Channel channel;
    IGmService client;
    // Start is called before the first frame update
    void Start()
    {
        channel = new Channel(IP, 端口, ChannelCredentials.Insecure);
        client = MagicOnionClient.Create<IGmService>(channel);
    }
    /// <summary>
    /// Because these methods are async void, a failed call cannot be awaited or caught by whoever
    /// invokes them.
    /// </summary>
    public async void SaveAllPlayers()
    {
        Debug.Log("服务器开始保存所有玩家数据");
        int result = await client.SaveAllPlayers();
        Debug.Log("SaveAllPlayers : " + result);
    }
    public async void SaveAllTrades()
    {
        Debug.Log("服务器开始保存所有交易行数据");
        int result = await client.SaveAllTrades();
        Debug.Log("SaveAllTrades : " + result);
    }
    public async void SaveServerData()
    {

        Debug.Log("服务器开始保存开奖数据");
        int result = await client.SaveServerData();
        Debug.Log("SaveServerData : " + result);
    }
    public async void GetNationalConsumptionValue()
    {

        Debug.Log("查看全民消耗值");
        int result = await client.GetNationalConsumptionValue();
        Debug.Log($"全民消耗值: {result}");
    }
    public async void OpenRedemptionCode()
    {

        Debug.Log("打开激活码功能");
        // Enables the redemption-code feature under a fixed key; CloseRedemptionCode sends the
        // same key with false.
        bool result = await client.SetRedemptionCode("LeCheniOS",true);
        Debug.Log($"激活码: {result}");
    }
    public async void CloseRedemptionCode()
    {

        Debug.Log("关闭激活码功能");
        bool result = await client.SetRedemptionCode("LeCheniOS", false);
        Debug.Log($"激活码: {result}");
    }
}
