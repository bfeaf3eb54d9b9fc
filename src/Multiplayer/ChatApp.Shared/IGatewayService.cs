/*
 * Declares the gateway's unary RPC contract: signature verification, registration, two login
 * paths, version and notice queries, and a heartbeat.
 */
using MagicOnion;

namespace ChatApp.Shared
{
    public interface IGatewayService : IService<IGatewayService>
    {
        UnaryResult<bool> TalleTiaVerify(string userId, string timestamp, string sign);

        /// <summary>
        /// Both login calls take a contextId and return LoginResponse, but this one takes no
        /// password.
        /// </summary>
        UnaryResult<LoginResponse> TalleTiaLoginRegisterAsync(string userId, string contextId);

        UnaryResult<int> GetVersion();

        UnaryResult<string> GetNotice();

        UnaryResult<int> RegisterAsync(string username, string password, string nickname, string platform);

        UnaryResult<LoginResponse> LoginAsync(string username, string password, string contextId);

        UnaryResult<bool> HeartBeat();
    }
}
