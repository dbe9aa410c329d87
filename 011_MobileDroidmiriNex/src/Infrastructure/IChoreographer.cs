/*
 * Schedules an action, with a token that can cancel it.
 */
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure
{
	public interface IChoreographer
	{
		void Schedule(Action action, CancellationToken cancellationToken);
	}
}
