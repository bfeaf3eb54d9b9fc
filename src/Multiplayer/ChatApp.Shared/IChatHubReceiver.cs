/*
 * Callbacks the server pushes to connected chat clients for joins, leaves, messages and
 * broadcasts.
 */
namespace ChatApp.Shared
{
    public interface IChatHubReceiver
    {
        void OnJoin(string userName);
        void OnLeave(string userName);
        void OnSendMessage(MessageResponse messageResponse);
        void OnBroadcast(BroadcastResponse response);
    }
}
