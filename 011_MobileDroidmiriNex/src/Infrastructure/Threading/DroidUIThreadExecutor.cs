using System;
using Android.OS;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
	/// <summary>
	/// Queues actions on the Android main looper, which is the UI thread.
	/// </summary>
	public class DroidUIThreadExecutor : IUIThreadExecutor
	{
		private readonly Handler _handler = new Handler(Looper.MainLooper);

		public void Execute(Action action)
		{
			_handler.Post(action);
		}
	}
}
