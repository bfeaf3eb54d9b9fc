/*
 * Owns the client's gRPC channel and MagicOnion clients on a lazily created object that survives
 * scene loads. Connect(ip, port, credentials) replaces the channel and creates the gateway client.
 * After login, Connect() adds the game service client, which sends contextid on every call, and
 * joins the chat hub. Chat and broadcast callbacks are queued and run later in Update on the main
 * thread. DisconnectAsync leaves chat and shuts down the channel.
 */
using ChatApp.Shared;
using Grpc.Core;
using MagicOnion.Client;
using MessagePack;
using MessagePack.Resolvers;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using TFGame.Shared.Services;
using UnityEngine;

/// <summary>
/// 网络管理: 连接服务器, 网关服务, 游戏服务, 聊天Hub
/// </summary>
public class NetManager : MonoBehaviour, IChatHubReceiver, IClientFilter
{
    private static NetManager instance;
    public static NetManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("NetManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<NetManager>();
            }
            return instance;
        }
    }

    public IGatewayService GatewayService;
    public IGameService GameService;
    public Action<MessageResponse> onReceivedChatMessage;
    public Action<BroadcastResponse> onReceivedBroadcastHandler;

    private Channel channel;
    private IChatHub chatHub;
    private CancellationTokenSource chatHubCts;
    //聊天消息在gRPC线程上收到, 放到主线程的Update里再分发
    private readonly ConcurrentQueue<Action> 主线程消息 = new ConcurrentQueue<Action>();

    public bool IsConnected
    {
        // Reports true only once the channel has reached Ready. A newly created channel reads as
        // not connected until then.
        get { return channel != null && channel.State == ChannelState.Ready; }
    }

    /// <summary>
    /// 连接服务器 => 网关服务
    /// </summary>
    public void Connect(string ip, int port, ChannelCredentials credentials)
    {
        // The options are set globally, with the generated resolver tried before the standard one.
        MessagePackSerializer.DefaultOptions = MessagePackSerializerOptions.Standard.WithResolver(CompositeResolver.Create(GeneratedResolver.Instance, StandardResolver.Instance));
        if (channel != null)
            _ = channel.ShutdownAsync();
        channel = new Channel(ip, port, credentials);
        _ = channel.ConnectAsync();
        GatewayService = MagicOnionClient.Create<IGatewayService>(channel);
    }

    /// <summary>
    /// 登陆成功后 => 游戏服务 + 加入聊天
    /// </summary>
    public async void Connect()
    {
        // Must follow Connect(ip, port, credentials), since it uses that channel. Passing this as
        // the filter routes every game call through SendAsync.
        GameService = MagicOnionClient.Create<IGameService>(channel, new IClientFilter[] { this });
        // Cancels the token of any earlier hub connection before opening a new one.
        chatHubCts?.Cancel();
        chatHubCts = new CancellationTokenSource();
        chatHub = StreamingHubClient.Connect<IChatHub, IChatHubReceiver>(channel, this, new CallOptions(cancellationToken: chatHubCts.Token));
        try
        {
            // Joins with DF.playerData.UserID, so player data must be loaded first. A failure is
            // only logged, and chatHub stays assigned.
            await chatHub.JoinAsync(DF.playerData.UserID);
        }
        catch (RpcException e)
        {
            Debug.LogError("加入聊天失败 : " + e.Status.Detail);
        }
    }

    //每个游戏服务的调用都带上ContextId, 服务器据此认出玩家
    public ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        // The value is read from GameManager.Instance.ContextId at call time, not at connect time.
        context.RequestHeaders.Add("contextid", GameManager.Instance.ContextId);
        return next(context);
    }

    public Task<int> SendChatMessage(string message, int type)
    {
        // Unlike the two methods below, this one does not check chatHub, so Connect() must have
        // run first.
        return chatHub.SendMessageAsync(message, type);
    }

    public void SendBroadcast(int type, int sub)
    {
        chatHub?.SendBroadcast(type, sub);
    }

    public void SendMessageExceptSelfAsync(string message)
    {
        chatHub?.SendMessageExceptSelfAsync(message);
    }

    public async Task DisconnectAsync()
    {
        if (chatHub != null)
        {
            try
            {
                await chatHub.LeaveAsync();
            }
            catch (RpcException e)
            {
                Debug.LogError("离开聊天失败 : " + e.Status.Detail);
            }
            // The token is cancelled whether or not leaving succeeded.
            chatHubCts.Cancel();
            chatHub = null;
        }
        if (channel != null)
        {
            await channel.ShutdownAsync();
            channel = null;
        }
    }

    void Update()
    {
        // Drains every queued callback each frame, in arrival order.
        while (主线程消息.TryDequeue(out Action action))
        {
            action();
        }
    }

    #region IChatHubReceiver
    public void OnJoin(string userName)
    {
        Debug.Log("OnJoin -> " + userName);
    }

    public void OnLeave(string userName)
    {
        Debug.Log("OnLeave -> " + userName);
    }

    public void OnSendMessage(MessageResponse messageResponse)
    {
        // The handler field is read when the queued action runs in Update, so it uses the handler
        // set at that moment.
        主线程消息.Enqueue(() => onReceivedChatMessage?.Invoke(messageResponse));
    }

    public void OnBroadcast(BroadcastResponse response)
    {
        主线程消息.Enqueue(() => onReceivedBroadcastHandler?.Invoke(response));
    }
    #endregion
}
