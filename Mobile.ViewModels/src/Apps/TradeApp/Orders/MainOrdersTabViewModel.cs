/*
 * The orders tab that shows every pending order; the container creates a new instance for each
 * dependency.
 */
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>The trade app's orders tab: every pending order of the account.</summary>
    [Export(InstanceKind.PerDependency, typeof(MainOrdersTabViewModel))]
    public sealed class MainOrdersTabViewModel : OrdersTabViewModelBase
    {
        public MainOrdersTabViewModel(IPendingOrderRepository pendingOrderRepository, ICancelPendingOrdersService cancelPendingOrdersService,
                                      IOrderViewModelFactory orderViewModelFactory, IUIThreadDispatcher uiThread)
            : base(pendingOrderRepository, cancelPendingOrdersService, orderViewModelFactory, uiThread)
        {
            // Fills the rows only now, after the base constructor has subscribed to repository
            // changes, so no order added in between is missed.
            Load();
        }

        protected override bool ShowsOrder(IOrder order) => true;
    }
}
