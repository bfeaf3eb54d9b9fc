// 替代 MagicOnion.Server: 把服务接口的实现绑定成 gRPC 方法 "I服务名/方法名", 把 StreamingHub 绑定成双向流
using System;
using System.Reflection;
using System.Threading;
using Grpc.Core;
using MessagePack;

namespace MagicOnion.Server
{
    public static class ServiceContext
    {
        static readonly AsyncLocal<ServerCallContext> current = new AsyncLocal<ServerCallContext>();

        // 当前调用的上下文 (请求头等)
        public static ServerCallContext Current { get => current.Value; internal set => current.Value = value; }
    }

    public static class MagicOnionBinder
    {
        public static ServerServiceDefinition BindService<T>(T service, MessagePackSerializerOptions options)
        {
            var builder = ServerServiceDefinition.CreateBuilder();
            // Every public method of T is bound, including any marked with IgnoreAttribute.
            // MagicOnion, by contrast, leaves out methods that carry that attribute.
            foreach (var m in typeof(T).GetMethods())
            {
                var method = new Method<byte[], byte[]>(MethodType.Unary, typeof(T).Name, m.Name, MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
                builder.AddMethod(method, async (request, context) =>
                {
                    ServiceContext.Current = context;
                    return await ArgCodec.PackResult(m.ReturnType, Call(m, service, ArgCodec.Unpack(m.GetParameters(), request, options)), options);
                });
            }
            return builder.Build();
        }

        // 每条连接由 create(接收者代理, 调用上下文) 建一个 hub; 连接断开时若 hub 是 IDisposable 则 Dispose
        public static ServerServiceDefinition BindHub<THub, TReceiver>(Func<TReceiver, ServerCallContext, THub> create, MessagePackSerializerOptions options)
        {
            return ServerServiceDefinition.CreateBuilder().AddMethod(HubConnection.Method(typeof(THub)), async (requests, responses, context) =>
            {
                ServiceContext.Current = context;
                var connection = new HubConnection(responses);
                var receiver = DispatchProxy.Create<TReceiver, ReceiverProxy>();
                ((ReceiverProxy)(object)receiver).connection = connection;
                ((ReceiverProxy)(object)receiver).options = options;
                var hub = create(receiver, context);
                try
                {
                    while (await requests.MoveNext())
                    {
                        var (id, name, payload) = HubConnection.Read(requests.Current);
                        var m = typeof(THub).GetMethod(name);
                        await connection.Send(id, name, await ArgCodec.PackResult(m.ReturnType, Call(m, hub, ArgCodec.Unpack(m.GetParameters(), payload, options)), options));
                    }
                }
                catch (Exception) when (context.CancellationToken.IsCancellationRequested) { }
                finally { (hub as IDisposable)?.Dispose(); }
            }).Build();
        }

        static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
