/*
 * Drives a GM tool window. A dropdown picks the server port on a host read from GAME_SERVER_HOST
 * or a loopback default. Connect opens the connection through NetManager and reports the game
 * version and the connection state. Messages go to a HUD text that is cleared after a fixed number
 * of lines. InvokeTimer, when called, fires the leaderboard and trade handlers at set local times
 * and writes countdown texts. Adding a product parses date and product fields and calls
 * IGmService.AddProductAsync over its own gRPC channel.
 */
using System;
using System.Threading.Tasks;
using ChatApp.Server;
using Grpc.Core;
using MagicOnion.Client;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class SpecialGMTool : MonoBehaviour
{
    public Dropdown dropdown;

    public Button connectBtn;

    public Button saveAllPlayersBtn;

    public Button saveAllTradesBtn;

    public Text hudText;
    
    public InputField versionInputField;
    
    public Button getVersionBtn;
    
    public Button setVersionBtn;

    public Button updateLeaderBoardBtn;

    public Text updateLeaderBoardText;
    
    public Text updateTradesText;
    
    public InputField yearInputField;
    
    public InputField monthInputField;
    
    public InputField dayInputField;
    
    public InputField hourInputField;
    
    public InputField minuteInputField;
    
    public InputField secondInputField;
    
    public InputField itemIdInputField;
    
    public InputField SaleNumInputField; 
    
    public InputField oriPriceInputField;
    
    public InputField curPriceInputField;
    
    public InputField limitNumInputField;

    public Button addProductBtn;

    /// <summary>
    /// This is read once when the class is first used; every dropdown choice reuses this host and
    /// changes only the port.
    /// </summary>
    private static readonly string _host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
    private string _ipAddress = _host;
    private int _port = 6666;
    /// <summary>
    /// SetHudText clears the HUD once this many lines have been added.
    /// </summary>
    private const int _maxLength = 21;
    private int _curLength;
    private void Start()
    {
        // Lets the tool keep running while its window is not focused.
        Application.runInBackground = true;
        dropdown.onValueChanged.AddListener(OnDropdownValueChanged);
        connectBtn.onClick.AddListener(Connect);
        saveAllPlayersBtn.onClick.AddListener(OnSaveAllPlayersBtnClick);
        saveAllTradesBtn.onClick.AddListener(OnSaveAllTradesBtnClick);
        getVersionBtn.onClick.AddListener(OnGetVersionBtnClick);
        setVersionBtn.onClick.AddListener(OnSetVersionBtnClick);
        updateLeaderBoardBtn.onClick.AddListener(OnUpdateLeaderBoardBtnClick);
        addProductBtn.onClick.AddListener(OnAddProductBtnClick);
    }

    private void InvokeTimer()
    {
        // 双榜更新倒计时
        if (DateTime.Now.Hour == 20)
        {
            if (DateTime.Now.Minute == 59)
            {
                if (DateTime.Now.Second == 58)
                {
                    OnUpdateLeaderBoardBtnClick();
                }
            }
        }
        
        // 交易行凌晨刷新
        if (DateTime.Now.Hour == 23)
        {
            if (DateTime.Now.Minute == 59)
            {
                if (DateTime.Now.Second == 56)
                {
                    OnSaveAllTradesBtnClick();
                }
            }
        }

            
        // 双榜刷新提示文本更新
        int hour = 20 - DateTime.Now.Hour;
        int minute = 59 - DateTime.Now.Minute;
        int second = 58 - DateTime.Now.Second;
        // Each field is subtracted on its own; at 18:20:10 this shows 2时 39分 48秒.
        updateLeaderBoardText.text = $"距离双榜自动更新: {hour}时 {minute}分 {second}秒";

        // 交易行刷新提示文本更新
        int hour2 = 23 - DateTime.Now.Hour;
        int minute2 = 59 - DateTime.Now.Minute;
        int second2 = 56 - DateTime.Now.Second;
        // At 18:20:10 this shows 5时 39分 46秒.
        updateTradesText.text = $"距离交易行自动更新: {hour2}时 {minute2}分 {second2}秒";
    }

    private void OnDropdownValueChanged(int index)
    {
        Debug.Log(index);
        // Index 1 selects port 12345; index 0 and any other index use 6666, always on the same
        // host.
        switch (index)
        {
            case 0:
                _ipAddress = _host;
                _port = 6666;
                break;
            case 1:
                _ipAddress = _host;
                _port = 12345;
                break;
            default:
                _ipAddress = _host;
                _port = 6666;
                break;
        }
    }

    private async void Connect()
    {
        Debug.Log(string.Format("服务器地址：{0}, 端口号:{1}", _ipAddress, _port));
        // Insecure credentials mean the gRPC channel runs as plain text without TLS.
        NetManager.Instance.Connect(_ipAddress, _port, ChannelCredentials.Insecure);
        // The version is awaited right after connecting, and InvokeConnect reports the connection
        // state 1.5 seconds later.
        var result = await NetManager.Instance.GatewayService.GetVersion();
        SetHudText($"当前的游戏版本号：{result}");

        Invoke(nameof(InvokeConnect), 1.5f);
    }

    private void InvokeConnect()
    {
        SetHudText(NetManager.Instance.IsConnected ? "连接服务器成功" : "连接服务器失败");
    }

    private void SetHudText(string text)
    {
        // The counter starts at 0. The 21st message is appended and then cleared with the rest,
        // and counting restarts from zero.
        _curLength++;
        hudText.text += $"{text}\n";
        
        if (_curLength < _maxLength)
            return;
        
        _curLength = 0;
        hudText.text = string.Empty;
    }
    
    private static async void OnSaveAllPlayersBtnClick()
    {
        await Task.Yield();
        Debug.Log("开始保存全部玩家数据");
    }

    private static async void OnSaveAllTradesBtnClick()
    {
        await Task.Yield();
        Debug.Log("开始保存全部交易行数据");
    }

    private async void OnGetVersionBtnClick()
    {
        // The fetched version is written to the input field as well as to the log and HUD.
        var gameVersion = await NetManager.Instance.GatewayService.GetVersion();
        versionInputField.text = gameVersion.ToString();
        Debug.Log($"当前游戏的版本号 : {gameVersion}");
        SetHudText($"当前游戏的版本号 : {gameVersion}");
    }

    private async void OnSetVersionBtnClick()
    {
        await Task.Yield();
        if (string.IsNullOrEmpty(versionInputField.text))
            return;
    }

    private async void OnUpdateLeaderBoardBtnClick()
    {
        await Task.Yield();
    }

    private async void OnAddProductBtnClick()
    {
        await Task.Yield();
        // int.Parse throws on an empty or non-numeric field, and the DateTime constructor throws
        // on an impossible date. Either one ends the method before any request is sent.
        int year = int.Parse(yearInputField.text);
        int month = int.Parse(monthInputField.text);
        int day = int.Parse(dayInputField.text);
        int hour = int.Parse(hourInputField.text);
        int minute = int.Parse(minuteInputField.text);
        int second = int.Parse(secondInputField.text);

        var date = new DateTime(year, month, day, hour, minute, second);

        int itemId = int.Parse(itemIdInputField.text);
        int saleNum = int.Parse(SaleNumInputField.text);
        int oriPrice = int.Parse(oriPriceInputField.text);
        int curPrice = int.Parse(curPriceInputField.text);
        int limitNum = int.Parse(limitNumInputField.text);

        // Product requests use their own channel on port 6646 of the same host. This is
        // independent of the dropdown port and of NetManager's connection.
        var channel = new Channel(_host, 6646, ChannelCredentials.Insecure);
        var result = await MagicOnionClient.Create<IGmService>(channel).AddProductAsync(itemId, saleNum, oriPrice, curPrice, limitNum, date);
        // The service's reply is shown on the HUD next to the item id.
        SetHudText($"添加商品 {itemId} : {result}");
    }
}
