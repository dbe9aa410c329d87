/*
 * Turns two UI-thread events into a bindable flag: the start of a fragment transaction sets
 * IsInProgress and the next shown view clears it. A change notification is raised only when the
 * value actually flips.
 */
using System.ComponentModel;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    /// <summary>
    /// In progress from the start of a fragment transaction until a page's view is shown.
    /// </summary>
    public class NavigationProgressViewModel : INavigationProgressViewModel
    {
        private bool _isInProgress;

        public NavigationProgressViewModel(IUIThreadNavigationEvents navigationEvents, IUIThreadViewShownEventSource viewShownEventSource)
        {
            // The handlers are never removed, so the event sources keep this instance alive as
            // long as they live.
            navigationEvents.FragmentTransactionStarted += () => IsInProgress = true;
            viewShownEventSource.ViewShown += () => IsInProgress = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsInProgress
        {
            get => _isInProgress;
            private set
            {
                // Two transactions before one shown view raise a single change, because the second
                // set finds the flag already true.
                if (_isInProgress == value)
                    return;
                _isInProgress = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInProgress)));
            }
        }
    }
}
