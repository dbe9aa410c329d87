/*
 * Keeps one reference value as two copies, one owned by the UI thread and one by the main thread,
 * so each thread reads its own copy without locking. SetValue passes each assignment to that
 * thread's dispatcher. Each copy raises its own change event only when the value actually changes.
 * The two copies can differ briefly, until both dispatched assignments have run.
 */
using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Context
{
    public sealed class ThreadSafeNullableContext<T> : IThreadSafeNullableContext<T> where T : class
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        private T _mainThreadValue;
        private T _uiThreadValue;

        public ThreadSafeNullableContext(
            T value, 
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            // Both copies start with the same value, and no events are raised here.
            _uiThreadValue = value;
            _mainThreadValue = value;

            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void SetValue(T value)
        {
            _uiThreadDispatcher.TryExecuteSyncOrSchedule(() => UiThreadValue = value, PublicCancellationToken.None);
            _mainThreadDispatcher.TryExecuteSyncOrSchedule(() => MainThreadValue = value, PublicCancellationToken.None);
        }

        public T UiThreadValue
        {
            get => _uiThreadValue;
            private set
            {
                // A null-to-null assignment is skipped without an event. A null-to-value
                // assignment fails the Equals check through the `?? false` and is stored. This
                // check is needed because the Equals call below cannot run on a null current
                // value.
                if (_uiThreadValue == null && value == null)
                {
                    return;
                }

                if (_uiThreadValue?.Equals(value) ?? false)
                {
                    return;
                }
                _uiThreadValue = value;

                // Raised on whichever thread runs this setter, which is normally the UI thread
                // through the dispatcher.
                ChangedInUiThread.Raise();
            }
        }

        public T MainThreadValue
        {
            get => _mainThreadValue;
            private set
            {
                if (_mainThreadValue == null && value == null)
                {
                    return;
                }

                if (_mainThreadValue?.Equals(value) ?? false)
                {
                    return;
                }
                _mainThreadValue = value;
                
                // Same change rules as the UI copy, but raised for main-thread subscribers.
                ChangedInMainThread.Raise();
            }
        }

        public event Action ChangedInUiThread;

        public event Action ChangedInMainThread;
    }
}
