/*
 * Keeps a tab's rows in step with the pending order repository. The constructor subscribes to the
 * repository's added, removed and cleared events, and the subclass then calls Load to add the
 * orders already present. Each handler moves to the UI thread, filters by ShowsOrder, skips orders
 * already shown, and disposes the rows it drops. The cancel-all command is enabled only while rows
 * exist and the cancel service is idle, and it is rechecked whenever either changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Keeps one row per pending order of the repository that the tab shows (ShowsOrder decides),
    /// and cancels all of them from the list's footer.
    /// </summary>
    public abstract class OrdersTabViewModelBase : NotifyPropertyChangedBase, IOrdersTabViewModel, IDisposable
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly ICancelPendingOrdersService _cancelPendingOrdersService;
        private readonly IOrderViewModelFactory _orderViewModelFactory;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// Changed only inside callbacks queued on the UI thread.
        /// </summary>
        private readonly UIThreadCollection<IOrderViewModel> _items = new UIThreadCollection<IOrderViewModel>();
        private readonly MobileCommand _cancelAllCommand;

        protected OrdersTabViewModelBase(IPendingOrderRepository pendingOrderRepository, ICancelPendingOrdersService cancelPendingOrdersService,
                                         IOrderViewModelFactory orderViewModelFactory, IUIThreadDispatcher uiThread)
        {
            _pendingOrderRepository = pendingOrderRepository;
            _cancelPendingOrdersService = cancelPendingOrdersService;
            _orderViewModelFactory = orderViewModelFactory;
            _uiThread = uiThread;
            LoadingStatusViewModel = new LoadingStatusViewModel(pendingOrderRepository);
            _cancelAllCommand = new MobileCommand(CancelAll, () => !_cancelPendingOrdersService.IsBusy && _items.Count > 0);
            // A busy cancel service disables cancel-all until it finishes.
            _cancelPendingOrdersService.IsBusyChanged += _cancelAllCommand.RaiseCanExecuteChanged;
            var repositoryItems = _pendingOrderRepository.Items;
            repositoryItems.ItemsAdded += OnItemsAdded;
            repositoryItems.ItemsRemoved += OnItemsRemoved;
            repositoryItems.Cleared += OnCleared;
        }

        public string Title => Mobile.LocalizedStrings.MobileStrings.Orders;

        public IUIThreadCollection<IOrderViewModel> Items => _items;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public IMobileCommand CancelAllCommand => _cancelAllCommand;

        public bool IsCancelAllVisible => _items.Count > 0;

        /// <summary>Whether the order belongs on this tab.</summary>
        protected abstract bool ShowsOrder(IOrder order);

        /// <summary>Fills the rows from the repository; the constructors of the tabs call it once they are set up.</summary>
        protected void Load() => OnItemsAdded(_pendingOrderRepository.Items.ToList());

        /// <summary>
        /// When the tab holds every order in the repository, one cancel-all request is sent.
        /// Otherwise only the shown orders are cancelled: 3 rows out of 5 repository orders send
        /// just those 3.
        /// </summary>
        private void CancelAll()
        {
            var orders = _items.Select(item => item.Order).ToList();
            if (orders.Count == _pendingOrderRepository.Items.Count)
                _cancelPendingOrdersService.CancelAll();
            else
                _cancelPendingOrdersService.Cancel(orders);
        }

        /// <summary>The repository raises off the UI thread; the rows the view lays out change on it.</summary>
        private void OnItemsAdded(IReadOnlyCollection<IOrder> orders) => _uiThread.ExecuteAsync(() =>
        {
            // The duplicate check matters because Load and an ItemsAdded event can both deliver an
            // order added around the time the tab is built.
            foreach (var order in orders.Where(o => ShowsOrder(o) && _items.All(item => item.Order != o)))
                _items.Add(_orderViewModelFactory.Create(order));
            OnItemsChanged();
        });

        private void OnItemsRemoved(IReadOnlyCollection<IOrder> orders) => _uiThread.ExecuteAsync(() =>
        {
            // Matching rows are copied first, so the collection is not changed while it is being
            // enumerated. Each removed row is then disposed to detach it from its order.
            foreach (var item in _items.Where(item => orders.Contains(item.Order)).ToList())
            {
                _items.Remove(item);
                (item as IDisposable)?.Dispose();
            }
            OnItemsChanged();
        });

        private void OnCleared() => _uiThread.ExecuteAsync(() =>
        {
            // Rows are disposed before the list is emptied, since after Clear nothing refers to
            // them any more.
            foreach (var item in _items.ToList())
                (item as IDisposable)?.Dispose();
            _items.Clear();
            OnItemsChanged();
        });

        private void OnItemsChanged()
        {
            RaisePropertyChanged(nameof(IsCancelAllVisible));
            _cancelAllCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Detaches from the repository and the cancel service first so no new rows arrive, then
        /// queues the clearing, so the rows are disposed later on the UI thread.
        /// </summary>
        public virtual void Dispose()
        {
            var repositoryItems = _pendingOrderRepository.Items;
            repositoryItems.ItemsAdded -= OnItemsAdded;
            repositoryItems.ItemsRemoved -= OnItemsRemoved;
            repositoryItems.Cleared -= OnCleared;
            _cancelPendingOrdersService.IsBusyChanged -= _cancelAllCommand.RaiseCanExecuteChanged;
            LoadingStatusViewModel.Dispose();
            OnCleared();
        }
    }
}
