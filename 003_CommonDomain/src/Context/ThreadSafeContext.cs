/*
 * Holds one value as two copies, one read on the UI thread and one on the main thread. SetValue
 * queues a write to each copy on that thread's dispatcher at high priority, so each copy changes
 * and raises its events only on its own thread. Until both queued writes have run, the two copies
 * can briefly differ.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Context
{
	public sealed class ThreadSafeContext<T> : IThreadSafeContext<T>
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		private T _mainThreadValue;
		private T _uiThreadValue;

		public ThreadSafeContext(T value, IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadValue = value;
			_mainThreadValue = value;

			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void SetValue(T value)
		{
			// Neither write is awaited; SetValue returns before either copy changes.
			_uiThreadDispatcher.ExecuteAsync(() => UiThreadValue = value, DispatcherPriority.High, PublicCancellationToken.None);
			_mainThreadDispatcher.ExecuteAsync(() => MainThreadValue = value, DispatcherPriority.High, PublicCancellationToken.None);
		}

		public T UiThreadValue
		{
			get { return _uiThreadValue; }

			private set
			{
				// An equal value skips the events. When the current value is null, ?. gives null
				// and ?? gives false, so the write goes ahead; even null to null raises the
				// events.
				if (_uiThreadValue?.Equals(value) ?? false)
					return;

				var oldValue = _uiThreadValue;

				_uiThreadValue = value;

				ChangedInUiThread.Raise();
				DidChangeValueInUIThread?.Invoke(oldValue, value);
			}
		}

		public T MainThreadValue
		{
			get { return _mainThreadValue; }

			private set
			{
				if (_mainThreadValue?.Equals(value) ?? false)
					return;

				var oldValue = _mainThreadValue;

				_mainThreadValue = value;

				ChangedInMainThread.Raise();
				DidChangeValueInMainThread?.Invoke(oldValue, value);
			}
		}

		public event Action ChangedInUiThread;
		public event Action ChangedInMainThread;

		public event DidChangeValueDelegate<T> DidChangeValueInMainThread;
		public event DidChangeValueDelegate<T> DidChangeValueInUIThread;
	}
}
