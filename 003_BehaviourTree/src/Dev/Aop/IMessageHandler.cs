/*
 * Pre- and post-call hooks over .NET remoting messages; the synchronous post hook may replace the
 * return message through ref.
 */
using System.Runtime.Remoting.Messaging;

namespace Jalrinor.Aop
{
    /// <summary>
    /// 拦截调用前后的处理.
    /// </summary>
    public interface IMessageHandler
    {
        void SyncPreprocess(IMessage msg);
        void SyncPostprocess(IMessage msg, ref IMessage retMsg);
        void AyncPreprocess(IMessage msg);
        void AyncPostprocess(IMessage msg, ref IMessageCtrl ctrl);
    }
}
