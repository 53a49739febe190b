/*
 * Relays modified and removed notifications from any number of managers through one object.
 * Subscribe attaches handlers to a source's events, and each handler re-raises the Guid on this
 * object's events with the original sender. Subscribing the same source twice relays each
 * notification twice.
 */
using System;

using DRAREREX.Misc;

using RecognitionServer.Facade;

namespace RecognitionServer.Implementation
{
	class ManagerEvents : IManagerEvents
	{
		public event ContainingEventHandler<Guid> OnModified;
		public event ContainingEventHandler<Guid> OnRemoved;

		public void Subscribe(IManagerEvents events)
		{
			events.OnModified += onModified;
			events.OnRemoved += onRemoved;
		}

		void onModified(object sender, ContainingEventArgs<Guid> e)
		{
			sender.Call(OnModified, e.Data);
		}

		void onRemoved(object sender, ContainingEventArgs<Guid> e)
		{
			sender.Call(OnRemoved, e.Data);
		}
	}
}
