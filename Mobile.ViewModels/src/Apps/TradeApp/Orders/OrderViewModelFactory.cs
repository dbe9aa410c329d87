/*
 * Creates the rows of the orders tabs. The factory is registered with the container and holds the
 * services every row shares, so a tab only asks for one row per order. Each Create returns a new
 * row that subscribes to its order, and the caller must dispose that row when the order leaves the
 * list.
 */
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>Creates the order rows of the orders tabs.</summary>
    public interface IOrderViewModelFactory
    {
        OrderViewModel Create(IOrder order);
    }

    [Export(typeof(IOrderViewModelFactory))]
    public sealed class OrderViewModelFactory : IOrderViewModelFactory
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly INavigationService _navigationService;
        private readonly IModifyPendingOrderViewModelFactory _modifyPendingOrderViewModelFactory;
        private readonly ISymbolStatusOptimizedValueSourceFactory _symbolStatusFactory;

        public OrderViewModelFactory(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                     INavigationService navigationService, IModifyPendingOrderViewModelFactory modifyPendingOrderViewModelFactory,
                                     ISymbolStatusOptimizedValueSourceFactory symbolStatusFactory)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _navigationService = navigationService;
            _modifyPendingOrderViewModelFactory = modifyPendingOrderViewModelFactory;
            _symbolStatusFactory = symbolStatusFactory;
        }

        /// <summary>
        /// There is no caching: two calls for the same order yield two rows, each with its own
        /// subscriptions and symbol status source.
        /// </summary>
        public OrderViewModel Create(IOrder order) => new OrderViewModel(order, _tradeCommandFactory, _tradingCommandService,
            _navigationService, _modifyPendingOrderViewModelFactory, _symbolStatusFactory);
    }
}
