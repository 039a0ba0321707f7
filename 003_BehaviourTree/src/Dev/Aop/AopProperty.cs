/*
 * Remoting context property that puts an AopMessageSink carrying its handler array in front of
 * each object's sink chain; it accepts any new context.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace Jalrinor.Aop
{
	public class AopProperty : IContextProperty, IContributeObjectSink
	{
		protected IMessageHandler[] messageHandlers;

        public AopProperty(IMessageHandler[] messageHandlers)
		{
			this.messageHandlers = messageHandlers;
		}

		public IMessageSink GetObjectSink(System.MarshalByRefObject obj, IMessageSink next)
		{
			return new AopMessageSink(next, messageHandlers);
		}

		public bool IsNewContextOK(Context newCtx)
		{
			return true;
		}

		public void Freeze(Context newCtx)
		{
		}

		public string Name
		{
			// Uses the runtime type name, so each subclass reports its own name.
			get { return this.GetType().Name; }
		}
	}
}
