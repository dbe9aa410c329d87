using System;
using System.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
	/// <summary>
	/// Queues actions on the UI thread through its dispatcher; resolved on the UI thread first
	/// (DroidRootBootstrapper), it makes the UI dispatcher there, over the main looper.
	/// </summary>
	public class DroidUIThreadExecutor : IUIThreadExecutor
	{
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public DroidUIThreadExecutor(IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void Execute(Action action)
		{
			_ = _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, CancellationToken.None);
		}
	}
}
