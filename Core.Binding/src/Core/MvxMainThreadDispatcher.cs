using System;
using System.Collections.Concurrent;

namespace Core.Binding.Core
{
    /// <summary>
    /// Queue of actions for the UI thread; the platform subclass says whether the caller is on the UI
    /// thread and posts a callback that runs <see cref="ExecuteNext"/> there.
    /// </summary>
    public abstract class MvxMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        private readonly ConcurrentQueue<Action> _actions = new ConcurrentQueue<Action>();

        public void RequestMainThreadAction(Action action)
        {
            if (CanExecuteInline())
            {
                action();
                return;
            }

            _actions.Enqueue(action);
            PostDelegateToNativeContext();
        }

        /// <summary>
        /// Runs the oldest queued action; called once per posted callback.
        /// </summary>
        protected void ExecuteNext()
        {
            if (_actions.TryDequeue(out var action))
            {
                action();
            }
        }

        protected abstract void PostDelegateToNativeContext();

        protected abstract bool CanExecuteInline();
    }
}
