using System;
using System.Threading;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.miriNex.Infrastructure
{
	/// <summary>
	/// Runs scheduled actions on the UI thread, after the work already queued there (the next frame).
	/// </summary>
	public class Choreographer : IChoreographer
	{
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public Choreographer(IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void Schedule(Action action, CancellationToken cancellationToken)
		{
			_uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
		}
	}
}
