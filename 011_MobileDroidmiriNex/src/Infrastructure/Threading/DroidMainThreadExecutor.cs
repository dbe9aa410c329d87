using System;
using System.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
	/// <summary>
	/// Queues actions on the app's main (logic) thread through its dispatcher.
	/// </summary>
	public class DroidMainThreadExecutor : IMainThreadExecutor
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		public DroidMainThreadExecutor(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public void Execute(Action action)
		{
			_ = _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, CancellationToken.None);
		}
	}
}
