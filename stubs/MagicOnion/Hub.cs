// 替代 MagicOnion 的 StreamingHub: 一条双向 gRPC 流, 两个方向都传 [id, 方法名, MessagePack 参数]
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion
{
    // 一条连接: 串行写出, id>0 为请求/回应, id=0 为推送给接收者的调用
    class HubConnection
    {
        readonly IAsyncStreamWriter<byte[]> writer;
        readonly SemaphoreSlim gate = new SemaphoreSlim(1);

        public HubConnection(IAsyncStreamWriter<byte[]> writer) { this.writer = writer; }

        public static Method<byte[], byte[]> Method(Type hub)
            => new Method<byte[], byte[]>(MethodType.DuplexStreaming, hub.Name, "Connect", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);

        public static (int, string, byte[]) Read(byte[] frame) => MessagePackSerializer.Deserialize<(int, string, byte[])>(frame, MessagePackSerializerOptions.Standard);

        public async Task Send(int id, string name, byte[] payload)
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try { await writer.WriteAsync(MessagePackSerializer.Serialize((id, name, payload), MessagePackSerializerOptions.Standard)).ConfigureAwait(false); }
            finally { gate.Release(); }
        }
    }

    // 接收者一侧的代理: 每个 void 方法推送给对端
    public class ReceiverProxy : DispatchProxy
    {
        internal HubConnection connection;
        internal MessagePackSerializerOptions options;

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            connection.Send(0, targetMethod.Name, ArgCodec.Pack(targetMethod.GetParameters(), args, options)).ContinueWith(t => t.Exception);
            return null;
        }
    }
}

namespace MagicOnion.Client
{
    public static class StreamingHubClient
    {
        // 连接 THub, 推送来的调用交给 receiver (在 gRPC 线程上); options 的 CancellationToken 断开连接
        public static THub Connect<THub, TReceiver>(ChannelBase channel, TReceiver receiver, CallOptions options = default)
        {
            // Returns the hub proxy at once without waiting for the stream to open, whereas
            // MagicOnion's StreamingHubClient.ConnectAsync returns a task of the hub. A failed
            // connection therefore shows up only through failed hub calls.
            var call = channel.CreateCallInvoker().AsyncDuplexStreamingCall(HubConnection.Method(typeof(THub)), null, options);
            var hub = DispatchProxy.Create<THub, HubProxy>();
            var p = (HubProxy)(object)hub;
            p.connection = new HubConnection(call.RequestStream);
            p.options = MessagePackSerializer.DefaultOptions;
            _ = p.Receive(call.ResponseStream, receiver, typeof(TReceiver));
            return hub;
        }
    }

    public class HubProxy : DispatchProxy
    {
        internal HubConnection connection;
        internal MessagePackSerializerOptions options;
        readonly ConcurrentDictionary<int, TaskCompletionSource<byte[]>> pending = new ConcurrentDictionary<int, TaskCompletionSource<byte[]>>();
        int lastId;

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var id = Interlocked.Increment(ref lastId);
            var tcs = pending[id] = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            connection.Send(id, targetMethod.Name, ArgCodec.Pack(targetMethod.GetParameters(), args, options))
                .ContinueWith(t => { if (t.IsFaulted && pending.TryRemove(id, out _)) tcs.TrySetException(t.Exception.InnerException); });
            return ArgCodec.Result(targetMethod.ReturnType, tcs.Task, options);
        }

        internal async Task Receive(IAsyncStreamReader<byte[]> stream, object receiver, Type receiverType)
        {
            try
            {
                while (await stream.MoveNext(CancellationToken.None).ConfigureAwait(false))
                {
                    var (id, name, payload) = HubConnection.Read(stream.Current);
                    if (id > 0 && pending.TryRemove(id, out var tcs)) tcs.TrySetResult(payload);
                    else if (id == 0)
                    {
                        var m = receiverType.GetMethod(name);
                        m.Invoke(receiver, ArgCodec.Unpack(m.GetParameters(), payload, options));
                    }
                }
            }
            catch (RpcException) { }
            foreach (var id in pending.Keys)
                if (pending.TryRemove(id, out var tcs)) tcs.TrySetException(new RpcException(new Status(StatusCode.Unavailable, "hub disconnected")));
        }
    }
}
