/*
 * Bundles the domain services every order tab needs into one exported object, so tabs and their
 * factory take a single dependency. The constructor only stores what it receives; tabs read the
 * properties when they build their view models and send commands.
 */
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.ValueSources;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>The domain services every order tab uses, handed over in one piece.</summary>
    [Export(typeof(NewOrderServices))]
    public sealed class NewOrderServices
    {
        /// <summary>
        /// The last two parameters are optional and may be null; the tab base and the margin view
        /// model then skip the work that needs them.
        /// </summary>
        public NewOrderServices(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                IExpectedMarginRepository expectedMarginRepository, ICurrentWatchlistSymbolRepository watchlistSymbols,
                                ISymbolStatusOptimizedValueSourceFactory symbolStatusFactory, IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccount,
                                IFactory<ISymbol, IStopLossStateValueSource> stopLossStateFactory, INavigationService navigationService,
                                IMainThreadDispatcher mainThread = null, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager = null)
        {
            MainThread = mainThread;
            SpotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            TradeCommandFactory = tradeCommandFactory;
            TradingCommandService = tradingCommandService;
            ExpectedMarginRepository = expectedMarginRepository;
            WatchlistSymbols = watchlistSymbols;
            SymbolStatusFactory = symbolStatusFactory;
            IsLimitedRiskAccount = isLimitedRiskAccount;
            StopLossStateFactory = stopLossStateFactory;
            NavigationService = navigationService;
        }

        public ITradeCommandFactory TradeCommandFactory { get; }
        public ITradingCommandService TradingCommandService { get; }
        public IExpectedMarginRepository ExpectedMarginRepository { get; }
        /// <summary>
        /// Feeds the symbol selector, together with SymbolStatusFactory.
        /// </summary>
        public ICurrentWatchlistSymbolRepository WatchlistSymbols { get; }
        public ISymbolStatusOptimizedValueSourceFactory SymbolStatusFactory { get; }
        /// <summary>
        /// Passed to each tab's size view model.
        /// </summary>
        public IIsLimitedRiskAccountEagerValueSource IsLimitedRiskAccount { get; }
        /// <summary>
        /// Called once per symbol to follow whether stop losses are allowed.
        /// </summary>
        public IFactory<ISymbol, IStopLossStateValueSource> StopLossStateFactory { get; }
        /// <summary>
        /// Used to leave the order screen after an order is sent.
        /// </summary>
        public INavigationService NavigationService { get; }

        /// <summary>The domain's thread: the tabs' requests go out from it (the views call them on the UI thread).</summary>
        public IMainThreadDispatcher MainThread { get; }

        /// <summary>The tab's symbol's quotes come while it subscribes them (a watchlist row that did may be gone).</summary>
        public ISpotQuoteSubscriptionManager SpotQuoteSubscriptionManager { get; }
    }
}
