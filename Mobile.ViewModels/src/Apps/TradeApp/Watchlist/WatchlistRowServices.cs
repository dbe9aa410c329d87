using Common.Domain.Chart.ChartSource;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>What a watchlist row opens (the symbol's overview, its full-screen chart, a new order) and the open positions it counts.</summary>
    [Export(typeof(WatchlistRowServices))]
    public sealed class WatchlistRowServices
    {
        public WatchlistRowServices(INavigationService navigationService, IPositionRepository positionRepository,
                                    ISymbolOverviewViewModelFactory symbolOverviewFactory, ICreateOrderViewModelFactory createOrderFactory,
                                    ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IMainThreadDispatcher mainThread, IUIThreadDispatcher uiThread,
                                    IPhoneFullScreenChartViewModelFactory fullScreenChartFactory = null, IChartSourceRepository chartSourceRepository = null,
                                    IPlatformSpecificSettingsStorage settingsStorage = null)
        {
            NavigationService = navigationService;
            PositionRepository = positionRepository;
            SymbolOverviewFactory = symbolOverviewFactory;
            CreateOrderFactory = createOrderFactory;
            SpotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            MainThread = mainThread;
            UIThread = uiThread;
            FullScreenChartFactory = fullScreenChartFactory;
            ChartSourceRepository = chartSourceRepository;
            SettingsStorage = settingsStorage;
        }

        public INavigationService NavigationService { get; }
        public IPositionRepository PositionRepository { get; }
        public ISymbolOverviewViewModelFactory SymbolOverviewFactory { get; }
        public ICreateOrderViewModelFactory CreateOrderFactory { get; }
        public ISpotQuoteSubscriptionManager SpotQuoteSubscriptionManager { get; }

        /// <summary>Where the watchlists' domain calls run (a command runs on the UI thread).</summary>
        public IMainThreadDispatcher MainThread { get; }

        /// <summary>Where the lists the views show change.</summary>
        public IUIThreadDispatcher UIThread { get; }
        public IPhoneFullScreenChartViewModelFactory FullScreenChartFactory { get; }

        /// <summary>The bars of a row's small chart.</summary>
        public IChartSourceRepository ChartSourceRepository { get; }

        /// <summary>Where the small charts' timeframe is kept (the settings' spark chart period).</summary>
        public IPlatformSpecificSettingsStorage SettingsStorage { get; }
    }
}
