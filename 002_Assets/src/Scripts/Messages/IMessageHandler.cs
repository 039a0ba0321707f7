/*
 * Declares a handler that answers a typed result for each message type.
 */
namespace Jalrinor.Shooter.Messages
{
    /// <summary>
    /// 消息处理者
    /// </summary>
    public interface IMessageHandler
    {
        T Handle<T>(IMessageHandler source, MessageType messageType, params object[] messages);
    }
}
