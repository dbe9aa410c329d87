/*
 * Connects a back-stack view to its view model. On construction it reads the item id from the
 * fragment's arguments and finds the matching item in the UI-thread back stack. It stores that
 * item on the view and sets the view's DataContext from the item's view model. If the view model
 * appears later, the ViewModelCreated event, raised on the main thread, queues another DataContext
 * update on the UI dispatcher. Dispose unsubscribes and cancels any update still queued.
 */
using System;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Views;
using Common.Domain;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views
{
    public class ObtainBackStackItemBehavior<TViewModel> : IDisposable
        where TViewModel : class, INavigatableViewModel
    {
        private readonly IBackStackView _backStackView;
        private readonly ILogger _logger;
        /// <summary>
        /// Its public token goes with each queued DataContext update so Dispose can cancel them.
        /// </summary>
        private readonly PrivateCancellationToken _privateCancellationToken;
        private string? _backStackItemId;

        public ObtainBackStackItemBehavior(IBackStackView backStackView)
        {
            _backStackView = backStackView;
            _logger = LoggerFactory.GetClassLogger(_backStackView.GetType().Name);
            _privateCancellationToken = new PrivateCancellationToken();

            ObtainBackStackItem();
        }

        /// <summary>
        /// Read lazily and cached. The view must be a Fragment with arguments, or the cast or the
        /// GetString call throws.
        /// </summary>
        private string? BackStackItemId
        {
            get
            {
                return _backStackItemId ?? (_backStackItemId = ((Fragment)_backStackView).Arguments!
                    .GetString("BackStackItemKey")
                    .NotNull());
            }
        }

        private void ObtainBackStackItem()
        {
            var uiThreadBackStack = Resolver.Instance.Resolve<IUIThreadBackStack>();
            _backStackView.BackStackItem = uiThreadBackStack.BackStack.FirstOrDefault(i => i.Id == BackStackItemId);
            // With no matching item, the view keeps a null item, no handler is attached and this
            // behavior never sets DataContext.
            if (_backStackView.BackStackItem == null)
            {
                _logger.Warn("Cannot find DroidBackStackItem for " + BackStackItemId);
                return;
            }

            _backStackView.BackStackItem.ViewModelCreated += OnViewModelCreatedInMainThread;
            // Covers a view model that already exists when the view is created.
            TryToSetDataContext();
        }

        private void OnViewModelCreatedInMainThread()
        {
            ThreadAssert.IsMain();
            RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(
                TryToSetDataContext,
                DispatcherPriority.Medium,
                _privateCancellationToken.PublicToken);
        }

        /// <summary>
        /// Runs both directly and from the dispatcher. A null item or view model sets DataContext
        /// to null, and views that are not IBindable of TViewModel are left alone but still logged.
        /// </summary>
        private void TryToSetDataContext()
        {
            var viewModel = (TViewModel?)_backStackView.BackStackItem?.ViewModel;
            if (_backStackView is IBindable<TViewModel?> bindableV)
                bindableV.DataContext = viewModel;

            _logger.Info("DataContext is set to " + viewModel.ToStringOrNullValue("<NULL>"));
        }

        public void Dispose()
        {
            // The item is null when lookup failed, and then no handler was attached.
            if (_backStackView.BackStackItem != null)
                _backStackView.BackStackItem.ViewModelCreated -= OnViewModelCreatedInMainThread;

            _privateCancellationToken.Cancel();
        }
    }
}
