// 游戏服务器替身的入口: 127.0.0.1 上 6666/12345 (游戏) 与 6646 (GM) 端口的 gRPC 服务, 80 端口的公告 Notice.txt
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ChatApp.Server;
using ChatApp.Shared;
using ChatApp.Shared.Services;
using Grpc.Core;
using MagicOnion.Server;
using MessagePack;
using MessagePack.Resolvers;
using TFGame.Shared.Services;

namespace GameServer
{
    public class Server
    {
        public static readonly MessagePackSerializerOptions Options = MessagePackSerializerOptions.Standard.WithResolver(CompositeResolver.Create(GeneratedResolver.Instance, StandardResolver.Instance));
        readonly Grpc.Core.Server grpc;
        readonly HttpListener notice;

        public static Server Start() => new Server();

        Server()
        {
            grpc = new Grpc.Core.Server
            {
                Services =
                {
                    MagicOnionBinder.BindService<IGatewayService>(new GatewayService(), Options),
                    MagicOnionBinder.BindService<IGameService>(new GameService(), Options),
                    MagicOnionBinder.BindService<IGmService>(new GmService(), Options),
                    MagicOnionBinder.BindService<IChatService>(new ChatService(), Options),
                    MagicOnionBinder.BindHub<IChatHub, IChatHubReceiver>((receiver, context) => new ChatHub(receiver), Options),
                },
                Ports =
                {
                    new ServerPort("127.0.0.1", 6666, ServerCredentials.Insecure),
                    new ServerPort("127.0.0.1", 12345, ServerCredentials.Insecure),
                    new ServerPort("127.0.0.1", 6646, ServerCredentials.Insecure),
                },
            };
            grpc.Start();
            try
            {
                notice = new HttpListener();
                notice.Prefixes.Add("http://127.0.0.1:80/");
                notice.Start();
                _ = ServeNotice();
            }
            catch (Exception e)
            {
                Console.WriteLine("公告服务未开启 (127.0.0.1:80): " + e.Message);
                notice = null;
            }
        }

        async Task ServeNotice()
        {
            while (notice.IsListening)
            {
                HttpListenerContext context;
                try { context = await notice.GetContextAsync(); }
                catch (Exception) { return; }
                if (context.Request.Url.AbsolutePath == "/Notice.txt")
                {
                    var body = Encoding.UTF8.GetBytes(GatewayService.Notice);
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                }
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public void Stop()
        {
            notice?.Close();
            Task.Run(() => grpc.KillAsync()).Wait();
        }
    }
}
