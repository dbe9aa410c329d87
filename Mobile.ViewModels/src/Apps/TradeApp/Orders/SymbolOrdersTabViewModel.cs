/*
 * Shows the symbol overview's pending orders for one symbol and builds that tab through a
 * container-registered factory. The tab reuses the shared orders-tab base and narrows it with a
 * symbol-name test. The factory holds the services it is given once and passes the same instances
 * into every tab it creates.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>The symbol overview's orders tab: the pending orders of one symbol.</summary>
    public sealed class SymbolOrdersTabViewModel : OrdersTabViewModelBase
    {
        private readonly ISymbol _symbol;

        public SymbolOrdersTabViewModel(ISymbol symbol, IPendingOrderRepository pendingOrderRepository,
                                        ICancelPendingOrdersService cancelPendingOrdersService, IOrderViewModelFactory orderViewModelFactory, IUIThreadDispatcher uiThread)
            : base(pendingOrderRepository, cancelPendingOrdersService, orderViewModelFactory, uiThread)
        {
            // _symbol is assigned before Load() because ShowsOrder reads it, and it must be in
            // place before any loading that tests orders.
            _symbol = symbol;
            Load();
        }

        /// <summary>
        /// Orders are matched by exact, case-sensitive name equality, not by symbol object
        /// identity.
        /// </summary>
        protected override bool ShowsOrder(IOrder order) => order.SymbolName == _symbol.Name;
    }

    /// <summary>Creates the orders tab of a symbol's overview.</summary>
    public interface ISymbolOrdersTabViewModelFactory
    {
        SymbolOrdersTabViewModel Create(ISymbol symbol);
    }

    /// <summary>
    /// Registered under the interface, so callers resolve the factory rather than building the tab
    /// and its four services themselves.
    /// </summary>
    [Export(typeof(ISymbolOrdersTabViewModelFactory))]
    public sealed class SymbolOrdersTabViewModelFactory : ISymbolOrdersTabViewModelFactory
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly ICancelPendingOrdersService _cancelPendingOrdersService;
        private readonly IOrderViewModelFactory _orderViewModelFactory;
        private readonly IUIThreadDispatcher _uiThread;

        public SymbolOrdersTabViewModelFactory(IPendingOrderRepository pendingOrderRepository, ICancelPendingOrdersService cancelPendingOrdersService,
                                               IOrderViewModelFactory orderViewModelFactory, IUIThreadDispatcher uiThread)
        {
            _pendingOrderRepository = pendingOrderRepository;
            _cancelPendingOrdersService = cancelPendingOrdersService;
            _orderViewModelFactory = orderViewModelFactory;
            _uiThread = uiThread;
        }

        /// <summary>
        /// Every call returns a new tab, and the tab starts loading inside its constructor.
        /// </summary>
        public SymbolOrdersTabViewModel Create(ISymbol symbol) =>
            new SymbolOrdersTabViewModel(symbol, _pendingOrderRepository, _cancelPendingOrdersService, _orderViewModelFactory, _uiThread);
    }
}
