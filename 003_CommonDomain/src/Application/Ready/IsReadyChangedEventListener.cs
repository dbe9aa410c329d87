/*
 * Adapts a delegate to IIsReadyChangedListener, forwarding each ready-status change and its sender
 * straight to the wrapped action.
 */
using System;

namespace Common.Domain.Application.Ready
{
	public class IsReadyChangedEventListener : IIsReadyChangedListener
	{
		private readonly Action<IReadyStatusProvider> _action;

		public IsReadyChangedEventListener(Action<IReadyStatusProvider> action)
		{
			_action = action;
		}

		public void OnIsReadyChanged(IReadyStatusProvider sender)
		{
			_action(sender);
		}
	}
}
