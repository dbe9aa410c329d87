/*
 * Lets navigation code announce the start of a fragment transaction; raising it with no
 * subscribers does nothing.
 */
using System;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class UIThreadNavigationEvents : IUIThreadNavigationEvents
    {
        public event Action FragmentTransactionStarted;

        public void RaiseFragmentTransactionStarted() => FragmentTransactionStarted?.Invoke();
    }
}
