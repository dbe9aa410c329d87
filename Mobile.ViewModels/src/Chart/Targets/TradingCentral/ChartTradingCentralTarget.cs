/*
 * Shows one Trading Central target on a full-screen chart and opens its sheet when the target is
 * tapped. The constructor takes a target reference per term, subscribes to target updates, chart
 * options and target settings, and calls Update once. Every change reruns Update, which rebuilds
 * the main panel's target levels from scratch. Tapping the level label calls OpenSheet, which sets
 * Sheet before raising SheetOpened. Dispose unsubscribes everything and disposes the target
 * references.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Common.Domain.ReferenceCounter;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.Trading.Signals.TradingCentral;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
    /// <summary>The services of a full-screen chart's Trading Central target.</summary>
    [Export(typeof(ChartTradingCentralTargetServices), InstanceKind.Singleton)]
    public sealed class ChartTradingCentralTargetServices
    {
        public ChartTradingCentralTargetServices(ITradingCentralTargetRepository repository, TargetSettingsViewModel settings,
            ITargetTradeViewModelFactory tradeFactory, INavigationService navigation, IUIThreadDispatcher uiThread)
        {
            Repository = repository;
            Settings = settings;
            TradeFactory = tradeFactory;
            Navigation = navigation;
            UIThread = uiThread;
        }

        public ITradingCentralTargetRepository Repository { get; }
        public TargetSettingsViewModel Settings { get; }
        public ITargetTradeViewModelFactory TradeFactory { get; }
        public INavigationService Navigation { get; }
        public IUIThreadDispatcher UIThread { get; }
    }

    /// <summary>
    /// The chart's Trading Central target, the blotter's target of its symbol (the intraday one, else the short-term one): while
    /// the chart's Target option is on, its levels are the price panel's target levels (all supports and resistances when the
    /// target settings say so); a tap on the target level's label opens the target's sheet (its trade panel, details and settings).
    /// </summary>
    public sealed class ChartTradingCentralTarget : IDisposable
    {
        private readonly ChartViewModel _chart;
        private readonly ISymbol _symbol;
        private readonly ChartTradingCentralTargetServices _services;
        /// <summary>
        /// The order matters: intraday comes first, then short term, because Update takes the first
        /// ready target.
        /// </summary>
        private readonly IRW<ITradingCentralTarget>[] _targets;

        public ChartTradingCentralTarget(ChartViewModel chart, ISymbol symbol, ChartTradingCentralTargetServices services)
        {
            _chart = chart;
            _symbol = symbol;
            _services = services;
            // Each reference comes from the repository. Dispose unsubscribes from it and disposes
            // it.
            _targets = new[] { TargetTerm.Intraday, TargetTerm.ShortTerm }.Select(term => services.Repository.GetSingleTarget(symbol.Name, term)).ToArray();
            foreach (var target in _targets)
                target.Value.Updated += OnTargetUpdated;
            chart.ChartOptionsViewModel.PropertyChanged += OnChanged;
            services.Settings.PropertyChanged += OnChanged;
            // Draws the levels right away; they do not wait for the first change.
            Update();
        }

        /// <summary>The sheet of the target whose level was tapped last.</summary>
        public ITradingCentralChartTargetSheetViewModel Sheet { get; private set; }

        public event Action SheetOpened;

        /// <summary>
        /// Target updates are queued to the UI thread before Update runs. Option and settings
        /// changes call Update directly.
        /// </summary>
        private void OnTargetUpdated() => _services.UIThread.ExecuteAsync(Update);

        private void OnChanged(object sender, PropertyChangedEventArgs e) => Update();

        private void Update()
        {
            // The result is null when the Target option is off or no target is ready yet, and a
            // null target empties the levels. Example: if intraday is not ready but short term is,
            // the short-term target is shown.
            var target = _chart.ChartOptionsViewModel.Options.HasFlag(ChartOption.Target) ? _targets.Select(t => t.Value).FirstOrDefault(t => t.IsReady) : null;
            ((ChartTargetViewModel)_chart.MainPanelViewModel.TradingCentralTarget).Levels = target == null
                ? Array.Empty<object>()
                : TradingCentralLevels.Create(target, _symbol, _services.Settings.DisplayAllSupportResistances, _chart.MainPanelViewModel.PanelContext,
                    _chart.ColorsViewModel, () => OpenSheet(target));
        }

        /// <summary>
        /// The tap callback captures the target chosen by that Update, so the sheet describes the
        /// target that was drawn.
        /// </summary>
        private void OpenSheet(ITradingCentralTarget target)
        {
            // Each call creates a new trade view model. The sheet's model is made now; the details
            // page gets its own one when it is opened, tagged with a different method name.
            TargetTradeViewModel Trade(string methodName) => _services.TradeFactory.Create(_symbol, target.IsRising, null, target.TargetPrice, methodName);
            Sheet = new TradingCentralChartTargetSheetViewModel(new TargetActionSheetContentViewModel(target, _symbol, Trade(MethodNames.Target),
                () => _services.Navigation.Navigate(new TradingCentralTargetDetailsViewModel(target, _symbol, Trade(MethodNames.TargetDetails))),
                () => _services.Navigation.Navigate(_services.Settings)));
            // Sheet is set before the event, so handlers can read it.
            SheetOpened?.Invoke();
        }

        public void Dispose()
        {
            foreach (var target in _targets)
            {
                // Unsubscribes before disposing, so no update reaches this object afterward.
                target.Value.Updated -= OnTargetUpdated;
                target.Dispose();
            }
            _chart.ChartOptionsViewModel.PropertyChanged -= OnChanged;
            _services.Settings.PropertyChanged -= OnChanged;
        }
    }
}
