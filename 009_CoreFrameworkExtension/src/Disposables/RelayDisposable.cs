using System;
using System.Threading;

namespace Core.Framework.Extension.Disposables
{
	/// <summary>
	/// Runs the given action when disposed, once.
	/// </summary>
	public sealed class RelayDisposable : IDisposable
	{
		private Action _onDispose;

		public RelayDisposable(Action onDispose)
		{
			_onDispose = onDispose;
		}

		public void Dispose()
		{
			Interlocked.Exchange(ref _onDispose, null)?.Invoke();
		}
	}
}
