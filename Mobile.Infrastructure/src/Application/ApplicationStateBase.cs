/*
 * Tracks whether the application is active and offers a task to await the next activation. While
 * inactive, Activation is a pending task that completes when IsActive turns true. Turning false
 * replaces it with a new pending task, so each inactive spell has its own. The state changes under
 * a lock, and the task is completed and the events raised after the lock is released.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Subclasses set <see cref="IsActive"/>; a change raises Activated or Deactivated and completes or
    /// renews <see cref="Activation"/>.
    /// </summary>
    public abstract class ApplicationStateBase : IApplicationState
    {
        private readonly object _sync = new object();
        private TaskCompletionSource<object> _activation = NewActivation();
        private bool _isActive;

        public event Action Activated;

        public event Action Deactivated;

        public Task Activation
        {
            get
            {
                lock (_sync)
                {
                    return _activation.Task;
                }
            }
        }

        public bool IsActive
        {
            get => _isActive;
            protected set
            {
                // The source to complete is captured inside the lock and completed after it, so
                // handlers of Activated and Deactivated never run under _sync.
                TaskCompletionSource<object> completed = null;
                lock (_sync)
                {
                    if (_isActive == value)
                    {
                        return;
                    }

                    _isActive = value;
                    if (value)
                    {
                        completed = _activation;
                    }
                    else
                    {
                        _activation = NewActivation();
                    }
                }

                completed?.TrySetResult(null);
                (value ? Activated : Deactivated)?.Invoke();
            }
        }

        /// <summary>
        /// Asynchronous continuations keep code awaiting Activation from running inline inside the
        /// IsActive setter.
        /// </summary>
        private static TaskCompletionSource<object> NewActivation() =>
            new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
    }
}
