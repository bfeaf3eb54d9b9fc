/*
 * Declares the chat streaming hub: clients call these methods over one connection, and the server
 * answers through the paired IChatHubReceiver callbacks.
 */
using System.Threading.Tasks;
using MagicOnion;


namespace ChatApp.Shared
{
    public interface IChatHub : IStreamingHub<IChatHub, IChatHubReceiver>
    {
        Task JoinAsync(string username);
        Task LeaveAsync();
        /// <summary>
        /// Of the hub calls, only SendMessageAsync returns a value, an int.
        /// </summary>
        Task<int> SendMessageAsync(string message, int type);
        Task SendBroadcast(int type,int sub);
        Task SendMessageExceptSelfAsync(string message);
    }
}
