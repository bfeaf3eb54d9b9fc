// 替代 MagicOnion.Client: 生成的客户端的基类, 过滤器, MagicOnionClient.Create (无生成客户端的接口用 DispatchProxy)
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion.Client
{
    public interface IClientFilter
    {
        ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next);
    }

    public class RequestContext
    {
        public MagicOnionClientBase Client { get; }
        public CallOptions CallOptions { get; }
        public Metadata RequestHeaders => CallOptions.Headers;
        public object Request { get; }
        internal readonly Func<RequestContext, ResponseContext> RequestMethod;

        internal RequestContext(MagicOnionClientBase client, CallOptions options, object request, Func<RequestContext, ResponseContext> requestMethod)
        {
            Client = client;
            CallOptions = options.Headers == null ? options.WithHeaders(new Metadata()) : options;
            Request = request;
            RequestMethod = requestMethod;
        }
    }

    public abstract class ResponseContext { }

    public class ResponseContext<T> : ResponseContext
    {
        public Task<T> ResponseAsync { get; }
        public ResponseContext(Task<T> response) { ResponseAsync = response; }
    }

    public abstract class MagicOnionClientBase
    {
        protected internal string host;
        protected internal CallOptions option;
        protected internal CallInvoker callInvoker;
        protected internal MessagePackSerializerOptions serializerOptions;
        protected internal IClientFilter[] filters;

        public static ResponseContext CreateResponseContext<TResponse>(RequestContext context, Method<byte[], byte[]> method)
            => CreateResponseContext<Nil, TResponse>(context, method);

        public static ResponseContext CreateResponseContext<TRequest, TResponse>(RequestContext context, Method<byte[], byte[]> method)
        {
            var client = context.Client;
            var request = MessagePackSerializer.Serialize((TRequest)context.Request, client.serializerOptions);
            var call = client.callInvoker.AsyncUnaryCall(method, client.host, context.CallOptions, request);
            return new ResponseContext<TResponse>(ArgCodec.Decode<TResponse>(call.ResponseAsync, client.serializerOptions));
        }

        internal static ValueTask<ResponseContext> Next(RequestContext context, int index)
        {
            var fs = context.Client.filters;
            if (fs != null && index < fs.Length) return fs[index].SendAsync(context, c => Next(c, index + 1));
            return new ValueTask<ResponseContext>(context.RequestMethod(context));
        }
    }

    public abstract class MagicOnionClientBase<T> : MagicOnionClientBase where T : IService<T>
    {
        protected MagicOnionClientBase() { }

        protected MagicOnionClientBase(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters)
        {
            this.callInvoker = callInvoker;
            this.serializerOptions = serializerOptions ?? MessagePackSerializer.DefaultOptions;
            this.filters = filters ?? Array.Empty<IClientFilter>();
        }

        protected abstract MagicOnionClientBase<T> Clone();

        T With(Func<CallOptions, CallOptions> change, string newHost = null)
        {
            var clone = Clone();
            clone.option = change(option);
            clone.host = newHost ?? host;
            return (T)(object)clone;
        }

        public T WithHeaders(Metadata headers) => With(o => o.WithHeaders(headers));
        public T WithCancellationToken(CancellationToken cancellationToken) => With(o => o.WithCancellationToken(cancellationToken));
        public T WithDeadline(DateTime deadline) => With(o => o.WithDeadline(deadline));
        public T WithHost(string host) => With(o => o, host);
        public T WithOptions(CallOptions option) => With(o => option);

        protected UnaryResult<TResponse> InvokeAsync<TRequest, TResponse>(string path, TRequest request, Func<RequestContext, ResponseContext> requestMethod)
            => new UnaryResult<TResponse>(Invoke<TResponse>(new RequestContext(this, option, request, requestMethod)));

        static async Task<TResponse> Invoke<TResponse>(RequestContext context)
            => await ((ResponseContext<TResponse>)await Next(context, 0).ConfigureAwait(false)).ResponseAsync.ConfigureAwait(false);
    }

    public static class MagicOnionClient
    {
        // 有生成的客户端 (如 GameServiceClient) 就用它, 否则用代理
        public static T Create<T>(ChannelBase channel, IClientFilter[] filters = null) where T : IService<T>
        {
            var invoker = channel.CreateCallInvoker();
            var options = MessagePackSerializer.DefaultOptions;
            // Only a concrete subclass of MagicOnionClientBase<T> in T's own assembly is found. If
            // there is none, the DispatchProxy path drops the filters and sends every call with
            // empty CallOptions and no host. MagicOnion differs here: its dynamically created
            // clients run client filters just as generated ones do.
            var generated = typeof(T).Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(MagicOnionClientBase<T>).IsAssignableFrom(t));
            if (generated != null) return (T)Activator.CreateInstance(generated, invoker, options, filters);
            var proxy = DispatchProxy.Create<T, ServiceProxy>();
            var p = (ServiceProxy)(object)proxy;
            p.service = typeof(T).Name;
            p.invoker = invoker;
            p.options = options;
            return proxy;
        }
    }

    public class ServiceProxy : DispatchProxy
    {
        internal string service;
        internal CallInvoker invoker;
        internal MessagePackSerializerOptions options;

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var method = new Method<byte[], byte[]>(MethodType.Unary, service, targetMethod.Name, MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            var call = invoker.AsyncUnaryCall(method, null, new CallOptions(), ArgCodec.Pack(targetMethod.GetParameters(), args, options));
            return ArgCodec.Result(targetMethod.ReturnType, call.ResponseAsync, options);
        }
    }
}
