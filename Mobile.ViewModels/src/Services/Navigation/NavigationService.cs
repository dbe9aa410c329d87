using System.Collections.Generic;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Keeps the navigation back stack (any thread) and hands each new state to the UI thread's
    /// back stack, in order; the activity's back stack synchronization shows its top page.
    /// </summary>
    [Export(typeof(INavigationService), typeof(NavigationService))]
    public class NavigationService : INavigationService
    {
        private readonly UIThreadBackStack _uiThreadBackStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly List<IBackStackItem> _backStack = new List<IBackStackItem>();
        private int _lastId;

        public NavigationService(UIThreadBackStack uiThreadBackStack, IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadBackStack = uiThreadBackStack;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void Navigate(object viewModel)
        {
            lock (_backStack)
            {
                _backStack.Add(new BackStackItem(Interlocked.Increment(ref _lastId).ToString(), viewModel));
                Publish();
            }
        }

        /// <summary>
        /// Makes the view model's screen the only page: the start's screens (sign-in, the trade
        /// app) are not returned to from each other.
        /// </summary>
        public void NavigateAsRoot(object viewModel)
        {
            lock (_backStack)
            {
                _backStack.Clear();
                _backStack.Add(new BackStackItem(Interlocked.Increment(ref _lastId).ToString(), viewModel));
                Publish();
            }
        }

        public void GoBack()
        {
            lock (_backStack)
            {
                if (_backStack.Count < 2)
                    return;
                _backStack.RemoveAt(_backStack.Count - 1);
                Publish();
            }
        }

        // Called under the lock, so the UI thread gets the states in the order they were made.
        private void Publish()
        {
            var snapshot = _backStack.ToArray();
            _uiThreadDispatcher.ExecuteAsync(() => _uiThreadBackStack.Update(snapshot));
        }
    }
}
