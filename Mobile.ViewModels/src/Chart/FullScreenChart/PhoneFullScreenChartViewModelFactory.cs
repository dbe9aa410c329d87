/*
 * Builds the phone's full-screen chart screen for a symbol, and the plain chart view model it is
 * built around. Create picks the starting period, builds the drawing-tools panel and the trade
 * panel, and then makes one maximized chart. That one chart instance goes to the period selector,
 * the trading-central target, the price-alerts panel and the trades layer, so all of them act on
 * the chart being shown. CreateChart can also be called alone through the interface, for any chart
 * size. The factory is a singleton shared by every caller, so each call builds fresh view models
 * and the factory keeps none of them.
 */
using Common.Domain.Application.Themes;
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Persistence;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trading;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Callers get the whole screen through Create, or use CreateChart to build a bare chart of any
    /// size with the same services.
    /// </summary>
    public interface IPhoneFullScreenChartViewModelFactory
    {
        PhoneFullScreenChartViewModel Create(ISymbol symbol);

        /// <summary>A chart of the symbol at the period, in the size of the screen that shows it.</summary>
        ChartViewModel CreateChart(ISymbol symbol, ChartFramePeriod period, ChartSize size);
    }

    /// <summary>
    /// The full-screen chart of a symbol (its services are taken when a chart is made: the watchlist rows and the overview hold this
    /// factory, and the order screen's services reach back to them): its bars from the chart source at the first favourite period (an hour when
    /// there is none), in the app's theme, with the user's chart options, its indicators and the drawings of the
    /// drawing repository, and the account's positions, orders and price alerts on the symbol.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPhoneFullScreenChartViewModelFactory))]
    public sealed class PhoneFullScreenChartViewModelFactory : IPhoneFullScreenChartViewModelFactory
    {
        private readonly IChartSourceRepository _chartSourceRepository;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;
        private readonly IThemeProvider _themeProvider;
        private readonly IChartOptionsService _optionsService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Lazy and Func services are resolved only when Value or the delegate is called inside
        /// Create or CreateChart, so building this singleton does not build them. After its first
        /// Value, each Lazy returns the same instance for every later chart.
        /// </summary>
        private readonly Lazy<IMainThreadDrawingRepository> _drawingRepository;
        private readonly Lazy<IChartSettingsPersistenceService> _chartSettings;
        private readonly IPersistenceService _persistenceService;
        private readonly Lazy<IColorSelectionService> _colorSelectionService;
        private readonly Lazy<ISymbolStatusHeavyValueSourceFactory> _symbolStatusFactory;
        private readonly Lazy<ITradeCommandFactory> _tradeCommandFactory;
        private readonly Lazy<ITradingCommandService> _tradingCommandService;
        private readonly Lazy<ICreateOrderViewModelFactory> _createOrderFactory;
        private readonly Lazy<Apps.TradeApp.PriceAlerts.PriceAlertsTabServices> _priceAlerts;
        private readonly Lazy<IShapePresentedInSheetPanelService> _shapePresentedInSheetPanelService;
        private readonly Lazy<ISymbolInfoViewModelFactory> _symbolInfoFactory;
        private readonly Lazy<Targets.TradingCentral.ChartTradingCentralTargetServices> _targets;
        /// <summary>
        /// Invoked on each tutorial request, so every request navigates to whatever dialog view
        /// model the delegate returns at that moment.
        /// </summary>
        private readonly Func<IChartTutorialDialogViewModel> _tutorial;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly Lazy<Trades.ChartTradesServices> _trades;
        private readonly Common.Domain.User.IUserTimeZoneOffsetSource _timeZone;
        private readonly QuickTradeSettings _quickTrade;

        public PhoneFullScreenChartViewModelFactory(IChartSourceRepository chartSourceRepository, IFavoriteChartFramePeriodPersistenceService favorites,
            IThemeProvider themeProvider, IChartOptionsService optionsService, INavigationService navigationService,
            Lazy<IMainThreadDrawingRepository> drawingRepository, Lazy<IChartSettingsPersistenceService> chartSettings, IPersistenceService persistenceService,
            Lazy<IColorSelectionService> colorSelectionService, Lazy<ISymbolStatusHeavyValueSourceFactory> symbolStatusFactory, Lazy<ITradeCommandFactory> tradeCommandFactory,
            Lazy<ITradingCommandService> tradingCommandService, Lazy<ICreateOrderViewModelFactory> createOrderFactory,
            Lazy<Apps.TradeApp.PriceAlerts.PriceAlertsTabServices> priceAlerts, Lazy<IShapePresentedInSheetPanelService> shapePresentedInSheetPanelService,
            Lazy<ISymbolInfoViewModelFactory> symbolInfoFactory, Lazy<Targets.TradingCentral.ChartTradingCentralTargetServices> targets,
            Func<IChartTutorialDialogViewModel> tutorial, IUIThreadDispatcher uiThread,
            Lazy<Trades.ChartTradesServices> trades, Common.Domain.User.IUserTimeZoneOffsetSource timeZone, QuickTradeSettings quickTrade)
        {
            _timeZone = timeZone;
            _quickTrade = quickTrade;
            _symbolInfoFactory = symbolInfoFactory;
            _targets = targets;
            _tutorial = tutorial;
            _uiThread = uiThread;
            _trades = trades;
            _shapePresentedInSheetPanelService = shapePresentedInSheetPanelService;
            _priceAlerts = priceAlerts;
            _symbolStatusFactory = symbolStatusFactory;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _createOrderFactory = createOrderFactory;
            _drawingRepository = drawingRepository;
            _chartSettings = chartSettings;
            _persistenceService = persistenceService;
            _colorSelectionService = colorSelectionService;
            _chartSourceRepository = chartSourceRepository;
            _favorites = favorites;
            _themeProvider = themeProvider;
            _optionsService = optionsService;
            _navigationService = navigationService;
        }

        public PhoneFullScreenChartViewModel Create(ISymbol symbol)
        {
            // The favourites decide the starting period. If Items lists 15 minutes and then 4
            // hours, the chart opens at 15 minutes. An empty list, or a null first item, gives a
            // one-hour standard period.
            var period = _favorites.Items.FirstOrDefault() ?? new StandardTimeFramePeriod(TimeFrame.Hour);
            // The panel gets the symbol both as its name string and as the object, along with the
            // main-thread drawing repository and the UI dispatcher. Reading the Lazy values here
            // may be what first builds those services.
            var drawingTools = new ChartDrawingToolsPanelViewModel(symbol.Name, _drawingRepository.Value, _chartSettings.Value, _persistenceService,
                _navigationService, _colorSelectionService.Value, symbol, _priceAlerts.Value, _shapePresentedInSheetPanelService.Value, _uiThread);
            // A symbol-info view model is created here for every full-screen chart, before the
            // chart itself, and is wrapped together with the quick-trade settings and the
            // order-creation factory.
            var trade = new SymbolTradeWithInfoViewModel(symbol, _quickTrade, _symbolInfoFactory.Value.Create(symbol), _tradeCommandFactory.Value,
                _tradingCommandService.Value, _navigationService, _createOrderFactory.Value);
            // Passing Maximized is what makes CreateChart hand over the drawing repository. Every
            // panel built below then shares this same chart instance.
            var chart = CreateChart(symbol, period, ChartSize.Maximized);
            // The two lambdas run later, once per tap. The options sheet's tutorial action calls
            // the tutorial factory and navigates to its result. showAllPeriods builds a new period
            // selector around the live chart and the favourites service each time it runs.
            return new PhoneFullScreenChartViewModel(chart, _navigationService, _favorites.Items, new Sheet.ChartSymbolTradeSheetViewModel(trade),
                new Sheet.ChartOptionsSheetViewModel(_optionsService, () => _navigationService.Navigate(_tutorial())), drawingTools: drawingTools,
                showAllPeriods: () => _navigationService.Navigate(new PeriodSelectorTabbedViewModel(chart, _favorites, _navigationService)),
                tradingCentralTarget: new Targets.TradingCentral.ChartTradingCentralTarget(chart, symbol, _targets.Value),
                priceAlerts: new PriceAlerts.ChartPriceAlertsToolsPanelViewModel(symbol, _priceAlerts.Value, chart, _uiThread),
                trades: new Trades.ChartTradesViewModel(symbol, _trades.Value, chart));
        }

        /// <summary>
        /// Uses the theme as seen on the UI thread, and falls back to Dark when that is null. It
        /// passes both the current options snapshot and the options service itself. Any size other
        /// than Maximized gets a null drawing repository.
        /// </summary>
        public ChartViewModel CreateChart(ISymbol symbol, ChartFramePeriod period, ChartSize size) =>
            new ChartViewModel(_chartSourceRepository, symbol, symbol.Name, period, size, _themeProvider.UIThreadTheme ?? Theme.Dark, _optionsService.Options,
                size == ChartSize.Maximized ? _drawingRepository.Value : null, _optionsService, _timeZone); // only the maximized chart draws drawings (MainPanelView)
    }

    namespace Sheet
    {
        /// <summary>The symbol's trade panel under the full-screen chart (the sheet shown when no other is).</summary>
        public sealed class ChartSymbolTradeSheetViewModel : NotifyPropertyChangedBase, IChartSymbolTradeSheetViewModel, IDisposable
        {
            /// <summary>
            /// The parameter has the concrete type, and the Dispose cast below depends on that.
            /// </summary>
            public ChartSymbolTradeSheetViewModel(SymbolTradeWithInfoViewModel symbolTradeWithInfoViewModel)
            {
                SymbolTradeWithInfoViewModel = symbolTradeWithInfoViewModel;
            }

            public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

            /// <summary>
            /// Disposing the sheet disposes the trade panel it wraps. The cast cannot fail, because
            /// the get-only property only ever holds the value the constructor received as the
            /// concrete type.
            /// </summary>
            public void Dispose() => ((SymbolTradeWithInfoViewModel)SymbolTradeWithInfoViewModel).Dispose();
        }
    }
}
