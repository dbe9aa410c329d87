/*
 * Builds and holds the page shown for one symbol. The factory reads every dependency from a
 * SymbolOverviewServices bundle and creates one trade view model. It wraps that view model in the
 * main card and builds the information cards around the symbol. It then gives the page a main tab,
 * chosen by whether quick trade is enabled, followed by the positions, orders, history and price
 * alerts tabs. The page keeps its tabs in a UI-thread collection and starts on the first one. On
 * disposal it disposes each disposable tab and the status message, so the main tab's cards are
 * released through that tab.
 */
using System;
using System.Linq;
using Common.Domain.Autochartist;
using Common.Domain.CId.Sentiments;
using Common.Domain.Chart;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.SymbolDescription;
using Common.Domain.Time;
using Common.Domain.TradeStatistics;
using Common.Domain.Trading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// A symbol's overview: the main tab (its trade panel and information cards) and the symbol's
    /// positions, orders, history and price alerts, with the symbol's status line above the tabs.
    /// </summary>
    public sealed class SymbolOverviewViewModel : NotifyPropertyChangedBase, ITabbedPageViewModel, IDisposable
    {
        /// <summary>
        /// The constructor assigns this field directly, so the initial choice does not go through
        /// SetProperty; later changes made through SelectedTabViewModel do.
        /// </summary>
        private ITabViewModel _selectedTabViewModel;

        public SymbolOverviewViewModel(ISymbol symbol, SymbolStatusMessageViewModel symbolStatusMessageViewModel,
                                       IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel, params ITabViewModel[] tabs)
        {
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            Symbol = symbol;
            SymbolStatusMessageViewModel = symbolStatusMessageViewModel;
            // Adding goes through the concrete UIThreadCollection created by the property
            // initializer, which runs before this constructor body; the tabs keep the order of the
            // params array.
            foreach (var tab in tabs)
                ((UIThreadCollection<ITabViewModel>)TabViewModelCollection).Add(tab);
            // The first tab is selected, or null when no tabs were passed. The factory passes the
            // main tab first, so the overview opens on it.
            _selectedTabViewModel = tabs.FirstOrDefault();
        }

        /// <summary>
        /// A fixed screen name, the same for every symbol.
        /// </summary>
        public string AnalyticScreenId => "SymbolOverview";

        public ISymbol Symbol { get; }

        /// <summary>
        /// Typed as the narrower interface that SymbolStatusMessageViewModel implements; Dispose
        /// casts it back to IDisposable to release it.
        /// </summary>
        public ISymbolStatusMessageForSymbolOverviewViewModel SymbolStatusMessageViewModel { get; }

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; } = new UIThreadCollection<ITabViewModel>();

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        /// <summary>
        /// These page flags are constants: swiping between tabs is never locked, the tab bar is
        /// always shown, and the page counts as initialized as soon as it exists.
        /// </summary>
        public bool IsSwipeLocked => false;

        public bool ShowTabBar => true;

        public bool IsInitialized => true;

        public void Dispose()
        {
            // Only tabs that implement IDisposable are disposed, and the main tab's Dispose in
            // turn releases its cards and trade object. The status message is released after all
            // the tabs.
            foreach (var tab in TabViewModelCollection.OfType<IDisposable>())
                tab.Dispose();
            (SymbolStatusMessageViewModel as IDisposable)?.Dispose();
        }
    }

    /// <summary>Opens the overview of a symbol.</summary>
    public interface ISymbolOverviewViewModelFactory
    {
        SymbolOverviewViewModel Create(ISymbol symbol);
    }

    /// <summary>
    /// Builds a symbol's overview from the domain services: each card gets the repository it shows
    /// (market depth only where the symbol has depth subscriptions).
    /// </summary>
    [Export(typeof(ISymbolOverviewViewModelFactory))]
    public sealed class SymbolOverviewViewModelFactory : ISymbolOverviewViewModelFactory
    {
        /// <summary>
        /// This bundle is the factory's only state, so one factory instance can build overviews for
        /// any number of symbols.
        /// </summary>
        private readonly SymbolOverviewServices _services;

        public SymbolOverviewViewModelFactory(SymbolOverviewServices services)
        {
            _services = services;
        }

        /// <summary>
        /// Each call builds a new overview with fresh cards and a fresh trade view model; nothing
        /// is reused between calls, even for the same symbol.
        /// </summary>
        public SymbolOverviewViewModel Create(ISymbol symbol)
        {
            var s = _services;
            var info = s.SymbolInfoFactory.Create(symbol);
            // The trade view model is built before the cards because the main card and the choice
            // of main tab below both use this one instance.
            var trade = new SymbolTradeWithInfoViewModel(symbol, s.QuickTrade, info, s.TradeCommandFactory, s.TradingCommandService, s.NavigationService, s.CreateOrderFactory);
            // When FullScreenChartFactory is null, the chart card gets null and no chart source.
            // Otherwise it gets a navigation action and a per-period chart builder, both run only
            // when invoked, plus FavoritePeriods, which may still be null. The market depth card
            // is enabled only by whether a depth repository was injected, and its page is built
            // only when its lambda runs; the news timeline is likewise built on demand. Market
            // hours uses the server UTC time, or the device UtcNow when UserTimeService is null.
            var cards = new SymbolOverviewCards
            {
                MainCard = new SymbolOverviewMainCardViewModel(trade),
                Chart = s.FullScreenChartFactory == null ? new SymbolOverviewChartCardViewModel(null)
                    : new SymbolOverviewChartCardViewModel(() => s.NavigationService.Navigate(s.FullScreenChartFactory.Create(symbol)),
                                                           period => s.FullScreenChartFactory.CreateChart(symbol, period, ChartSize.Embedded), s.FavoritePeriods, s.NavigationService),
                Sentiments = new SymbolOverviewSentimentsCardViewModel(symbol, s.SentimentRepository),
                MarketDepth = new SymbolOverviewMarketDepthCardViewModel(() => s.MarketDepthPageFactory(symbol),
                                                                         s.MarketDepthRepository != null, s.NavigationService,
                                                                         new MarketDepthTradingAvailabilityViewModel(symbol, s.TradingSessions)),
                News = new SymbolOverviewNewsCardViewModel(symbol, s.MainNewsInfoProvider, s.UserTimeService, s.NavigationService,
                                                           () => new NewsTimelineViewModel(symbol, s.EconomicCalendarRepository, s.UserTimeService, s.NavigationService)),
                SymbolDescription = new SymbolOverviewSymbolDescriptionCardViewModel(symbol, s.SymbolDescriptionRepository),
                Autochartists = new SymbolOverviewAutochartistsCardViewModel(symbol, s.AutochartistRepository, null, s.UserTimeService, s.NavigationService,
                                                                             s.BlotterTradeFactory),
                Details = new SymbolOverviewDetailsCardViewModel(symbol),
                MarketHours = new SymbolOverviewMarketHoursCardViewModel(symbol, s.UserTimeService, s.UserTimeService?.ServerUtcNow ?? DateTime.UtcNow),
                TradeStatistics = new SymbolOverviewTradeStatisticsCardViewModel(symbol, s.TradeStatisticsRepository, s.UIThread),
                Leverage = new SymbolOverviewLeverageCardViewModel(symbol, s.DynamicLeverageRepository),
            };
            // The main tab comes first, so the page opens on it; IsQuickTradeEnabled on the shared
            // trade view model picks the quick trade tab, otherwise the regular one, and both get
            // the same cards. The orders tab comes from a factory interface and the other tabs
            // from Func delegates, each called once per overview.
            return new SymbolOverviewViewModel(symbol, new SymbolStatusMessageViewModel(s.SymbolStatusFactory.Create(symbol)), s.FluidOnBoardingRibbonViewModel,
                trade.IsQuickTradeEnabled ? new SymbolOverviewQuickTradeMainTabViewModel(cards) : new SymbolOverviewRegularTradeMainTabViewModel(cards),
                s.SymbolPositionsTabFactory(symbol), s.SymbolOrdersTabFactory.Create(symbol),
                s.SymbolHistoryTabFactory(symbol), s.SymbolPriceAlertsTabFactory(symbol));
        }
    }

    /// <summary>The domain services the symbol overview's cards read, handed over in one piece.</summary>
    [Export(typeof(SymbolOverviewServices))]
    public sealed class SymbolOverviewServices
    {
        /// <summary>
        /// Built by the container. The two chart services are optional and stay null when not
        /// supplied; Create checks only FullScreenChartFactory for null.
        /// </summary>
        public SymbolOverviewServices(ISymbolStatusHeavyValueSourceFactory symbolStatusFactory, ITradeCommandFactory tradeCommandFactory,
                                      ITradingCommandService tradingCommandService, INavigationService navigationService,
                                      ICreateOrderViewModelFactory createOrderFactory, ISymbolOrdersTabViewModelFactory symbolOrdersTabFactory,
                                      IMarketDepthRepository marketDepthRepository,
                                      IMainNewsInfoProvider mainNewsInfoProvider, IEconomicCalendarRepository economicCalendarRepository,
                                      IUserTimeService userTimeService, ISymbolDescriptionRepository symbolDescriptionRepository,
                                      IAutochartistRepository autochartistRepository, IDynamicLeverageRepository dynamicLeverageRepository,
                                      ILiveSentimentRepository sentimentRepository, IBlotterTradeViewModelFactory blotterTradeFactory,
                                      IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel, ITradingSessionsCalculator tradingSessions,
                                      Func<ISymbol, SymbolPositionsTabViewModel> symbolPositionsTabFactory, Func<ISymbol, SymbolHistoryTabViewModel> symbolHistoryTabFactory,
                                      Func<ISymbol, SymbolPriceAlertsTabViewModel> symbolPriceAlertsTabFactory, Func<ISymbol, MarketDepthPageViewModel> marketDepthPageFactory,
                                      ISymbolInfoViewModelFactory symbolInfoFactory, ITradeStatisticsRepository tradeStatisticsRepository, IUIThreadDispatcher uiThread,
                                      QuickTradeSettings quickTrade, IPhoneFullScreenChartViewModelFactory fullScreenChartFactory = null, IFavoriteChartFramePeriodPersistenceService favoritePeriods = null)
        {
            // Each service is stored once in a get-only property, so the bundle never changes
            // after construction; none of them is checked for null here.
            QuickTrade = quickTrade;
            SymbolInfoFactory = symbolInfoFactory;
            TradeStatisticsRepository = tradeStatisticsRepository;
            UIThread = uiThread;
            FullScreenChartFactory = fullScreenChartFactory;
            SymbolPositionsTabFactory = symbolPositionsTabFactory;
            SymbolHistoryTabFactory = symbolHistoryTabFactory;
            SymbolPriceAlertsTabFactory = symbolPriceAlertsTabFactory;
            FavoritePeriods = favoritePeriods;
            TradingSessions = tradingSessions;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            BlotterTradeFactory = blotterTradeFactory;
            SymbolStatusFactory = symbolStatusFactory;
            TradeCommandFactory = tradeCommandFactory;
            TradingCommandService = tradingCommandService;
            NavigationService = navigationService;
            CreateOrderFactory = createOrderFactory;
            SymbolOrdersTabFactory = symbolOrdersTabFactory;
            MarketDepthRepository = marketDepthRepository;
            MarketDepthPageFactory = marketDepthPageFactory;
            MainNewsInfoProvider = mainNewsInfoProvider;
            EconomicCalendarRepository = economicCalendarRepository;
            UserTimeService = userTimeService;
            SymbolDescriptionRepository = symbolDescriptionRepository;
            AutochartistRepository = autochartistRepository;
            DynamicLeverageRepository = dynamicLeverageRepository;
            SentimentRepository = sentimentRepository;
        }

        /// <summary>
        /// When this is null, Create gives the chart card no chart and no full-screen navigation.
        /// </summary>
        public IPhoneFullScreenChartViewModelFactory FullScreenChartFactory { get; }
        public QuickTradeSettings QuickTrade { get; }
        public ISymbolInfoViewModelFactory SymbolInfoFactory { get; }
        public ITradeStatisticsRepository TradeStatisticsRepository { get; }
        public IUIThreadDispatcher UIThread { get; }
        public IFavoriteChartFramePeriodPersistenceService FavoritePeriods { get; }
        public ISymbolStatusHeavyValueSourceFactory SymbolStatusFactory { get; }
        public ITradeCommandFactory TradeCommandFactory { get; }
        public ITradingCommandService TradingCommandService { get; }
        public INavigationService NavigationService { get; }
        public ICreateOrderViewModelFactory CreateOrderFactory { get; }
        public ISymbolOrdersTabViewModelFactory SymbolOrdersTabFactory { get; }
        public Func<ISymbol, SymbolPositionsTabViewModel> SymbolPositionsTabFactory { get; }
        public Func<ISymbol, SymbolHistoryTabViewModel> SymbolHistoryTabFactory { get; }
        public Func<ISymbol, SymbolPriceAlertsTabViewModel> SymbolPriceAlertsTabFactory { get; }
        /// <summary>
        /// Create uses this only to test for null, which enables or disables the market depth card;
        /// the depth page itself comes from MarketDepthPageFactory.
        /// </summary>
        public IMarketDepthRepository MarketDepthRepository { get; }
        public Func<ISymbol, MarketDepthPageViewModel> MarketDepthPageFactory { get; }
        public IMainNewsInfoProvider MainNewsInfoProvider { get; }
        public IEconomicCalendarRepository EconomicCalendarRepository { get; }
        /// <summary>
        /// When this is null, Create falls back to the device UtcNow as the market hours card's
        /// reference time.
        /// </summary>
        public IUserTimeService UserTimeService { get; }
        public ISymbolDescriptionRepository SymbolDescriptionRepository { get; }
        public IAutochartistRepository AutochartistRepository { get; }
        public IDynamicLeverageRepository DynamicLeverageRepository { get; }
        public ILiveSentimentRepository SentimentRepository { get; }
        public IBlotterTradeViewModelFactory BlotterTradeFactory { get; }
        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
        public ITradingSessionsCalculator TradingSessions { get; }
    }
}
