/*
 * Remoting message sink that wraps the next sink with an array of handlers. For each call every
 * handler's preprocess runs in array order, the message is passed on, then every postprocess runs
 * in the same order and may replace the reply or control through its ref parameter.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Proxies;

namespace Jalrinor.Aop
{
    public class AopMessageSink : IMessageSink
    {
        protected IMessageSink nextSink;
        protected IMessageHandler[] messageHandlers;

        public AopMessageSink(IMessageSink nextSink, IMessageHandler[] messageHandlers)
        {
            this.nextSink = nextSink;
            this.messageHandlers = messageHandlers;
        }

        public IMessageSink NextSink
        {
            get { return nextSink; }
        }

        public IMessage SyncProcessMessage(IMessage message)
        {
            for (int i = 0; i < messageHandlers.Length; i++)
            {
                messageHandlers[i].SyncPreprocess(message);
            }

            // The wrapped call happens here, between the two handler passes.
            IMessage retMsg = nextSink.SyncProcessMessage(message);

            for (int i = 0; i < messageHandlers.Length; i++)
            {
                // The same retMsg variable is passed to each handler, so a later handler sees any
                // reply an earlier one swapped in, and the last value is returned.
                messageHandlers[i].SyncPostprocess(message, ref retMsg);
            }

            return retMsg;
        }

        /// <summary>
        /// In the async path postprocess runs as soon as the call is dispatched, not when its reply
        /// arrives, so handlers get the IMessageCtrl rather than a result.
        /// </summary>
        public IMessageCtrl AsyncProcessMessage(IMessage message, IMessageSink replySink)
        {
            for (int i = 0; i < messageHandlers.Length; i++)
            {
                messageHandlers[i].AyncPreprocess(message);
            }

            IMessageCtrl control = nextSink.AsyncProcessMessage(message, replySink);

            for (int i = 0; i < messageHandlers.Length; i++)
            {
                messageHandlers[i].AyncPostprocess(message, ref control);
            }

            return control;
        }
    }
}
