using System;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    /// <summary>
    /// Navigation moments on the UI thread: a fragment transaction has started.
    /// </summary>
    public interface IUIThreadNavigationEvents
    {
        event Action FragmentTransactionStarted;

        void RaiseFragmentTransactionStarted();
    }
}
