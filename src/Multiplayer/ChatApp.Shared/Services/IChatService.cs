/*
 * Declares a unary chat service whose two calls each take a message string and return MessagePack
 * Nil, meaning no payload.
 */
using MagicOnion;
using MessagePack;

namespace ChatApp.Shared.Services
{
    public interface IChatService : IService<IChatService>
    {
        UnaryResult<Nil> GenerateException(string message);
        UnaryResult<Nil> SendReportAsync(string message);
    }
}
