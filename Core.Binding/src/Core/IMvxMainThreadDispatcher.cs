using System;

namespace Core.Binding.Core
{
    /// <summary>
    /// Runs binding work on the UI thread.
    /// </summary>
    public interface IMvxMainThreadDispatcher
    {
        /// <summary>
        /// Runs the action inline when already on the UI thread, else queues it there.
        /// </summary>
        void RequestMainThreadAction(Action action);
    }
}
