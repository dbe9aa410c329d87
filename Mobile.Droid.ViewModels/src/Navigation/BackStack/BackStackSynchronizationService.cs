using System.Collections.Generic;
using System.Linq;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    /// <summary>
    /// Makes the activity's back stack views follow the back stack (UI thread): views of items that
    /// left the stack are removed, and the top item's view is shown, or created and added. Nothing
    /// changes while fragment transactions are not available; the views catch up when they are.
    /// </summary>
    public class BackStackSynchronizationService : IBackStackSynchronizationService
    {
        private readonly IUIThreadBackStack _backStack;
        private readonly IBackStackViewActivator _viewActivator;
        private readonly IBackStackViewsManagerAdapter _viewsManagerAdapter;
        private readonly IFragmentTransactionAvailabilityService _fragmentTransactionAvailabilityService;
        // Views created here by item id; a created view learns its item only when its fragment is created.
        private readonly Dictionary<string, IBackStackView> _createdViews = new Dictionary<string, IBackStackView>();

        public BackStackSynchronizationService(
            IUIThreadBackStack backStack,
            IBackStackViewActivator viewActivator,
            IBackStackViewsManagerAdapter viewsManagerAdapter,
            IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService)
        {
            _backStack = backStack;
            _viewActivator = viewActivator;
            _viewsManagerAdapter = viewsManagerAdapter;
            _fragmentTransactionAvailabilityService = fragmentTransactionAvailabilityService;
            _backStack.Changed += Synchronize;
            _fragmentTransactionAvailabilityService.IsEnabledChanged += Synchronize;
            Synchronize();
        }

        private void Synchronize()
        {
            if (!_fragmentTransactionAvailabilityService.IsEnabled)
                return;

            var items = _backStack.BackStack;
            var ids = new HashSet<string>(items.Select(i => i.Id));
            foreach (var view in _viewsManagerAdapter.BackStackViews.ToList())
            {
                var id = IdOf(view);
                if (id == null || !ids.Contains(id))
                {
                    if (id != null)
                        _createdViews.Remove(id);
                    _viewsManagerAdapter.RemoveAsync(view);
                }
            }

            var top = items.LastOrDefault();
            if (top == null)
                return;

            var topView = _viewsManagerAdapter.BackStackViews.FirstOrDefault(v => IdOf(v) == top.Id);
            if (topView == null)
            {
                topView = _viewActivator.Create(top);
                _createdViews[top.Id] = topView;
                _viewsManagerAdapter.AddAsync(topView);
            }
            else if (_viewsManagerAdapter.ProspectiveTop != topView)
            {
                _viewsManagerAdapter.ShowAsync(topView);
            }
        }

        private string IdOf(IBackStackView view)
            => view.BackStackItem?.Id ?? _createdViews.FirstOrDefault(p => p.Value == view).Key;

        public void Dispose()
        {
            _backStack.Changed -= Synchronize;
            _fragmentTransactionAvailabilityService.IsEnabledChanged -= Synchronize;
        }
    }
}
