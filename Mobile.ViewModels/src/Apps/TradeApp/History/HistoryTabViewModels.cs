/*
 * Drives the history list through three parts: a column header that flips sorting, a bundle of
 * services, and tab view models that rebuild their rows. A tab picks its settings scope by
 * SymbolName, where null means all symbols. Its constructor subscribes to the deal repository and
 * to the settings storage's change events. On each event, Refresh recomputes everything: it
 * filters by symbol and by the date range service, sorts, wraps each deal in a DealViewModel and
 * swaps the rows in on the UI thread. Header taps and filter-screen edits both write to storage,
 * and the storage's events are what lead back to Refresh. Dispose detaches those handlers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trade.History;
using Common.Domain.Trading.Deals;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
    public interface IHistoryTabHeaderViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        HistoryFilterSortByOptions SortBy { get; }
        HistoryFilterSortingType SortingType { get; }
        IMobileCommand SortByTitleCommand { get; }
        IMobileCommand SortBySideCommand { get; }
        IMobileCommand SortBySizeCommand { get; }
        IMobileCommand SortByNetPnLCommand { get; }
        IMobileCommand SortByOpeningTimeCommand { get; }
        IMobileCommand SortByClosingTimeCommand { get; }
    }

    /// <summary>
    /// The history table's column headers: tapping a column sorts by it, newest or largest first; tapping the
    /// sorted column again turns the order round.
    /// </summary>
    public sealed class HistoryTabHeaderViewModel : NotifyPropertyChangedBase, IHistoryTabHeaderViewModelBase
    {
        /// <summary>
        /// Reads the live settings on every access, so the header always shows the storage's
        /// current sort.
        /// </summary>
        private readonly Func<IHistoryFilterSymbolSettings> _settings;
        /// <summary>
        /// Writes a changed settings value back; the owning tab forwards it to storage for its own
        /// scope.
        /// </summary>
        private readonly Action<HistoryFilterSymbolSettings> _apply;

        public HistoryTabHeaderViewModel(Func<IHistoryFilterSymbolSettings> settings, Action<HistoryFilterSymbolSettings> apply)
        {
            _settings = settings;
            _apply = apply;
            SortByTitleCommand = SortCommand(HistoryFilterSortByOptions.Symbol);
            SortBySideCommand = SortCommand(HistoryFilterSortByOptions.Direction);
            SortBySizeCommand = SortCommand(HistoryFilterSortByOptions.Size);
            SortByNetPnLCommand = SortCommand(HistoryFilterSortByOptions.NetPL);
            SortByOpeningTimeCommand = SortCommand(HistoryFilterSortByOptions.OpeningTime);
            SortByClosingTimeCommand = SortCommand(HistoryFilterSortByOptions.ClosingTime);
        }

        public HistoryFilterSortByOptions SortBy => _settings().SortBy;
        public HistoryFilterSortingType SortingType => _settings().SortingType;
        public IMobileCommand SortByTitleCommand { get; }
        public IMobileCommand SortBySideCommand { get; }
        public IMobileCommand SortBySizeCommand { get; }
        public IMobileCommand SortByNetPnLCommand { get; }
        public IMobileCommand SortByOpeningTimeCommand { get; }
        public IMobileCommand SortByClosingTimeCommand { get; }

        /// <summary>
        /// Each command captures its own column, and its body runs at tap time against the settings
        /// current then.
        /// </summary>
        private IMobileCommand SortCommand(HistoryFilterSortByOptions sortBy) => new MobileCommand(() =>
        {
            var current = HistoryFilterSymbolSettings.From(_settings());
            // When already sorted by NetPL descending, tapping NetPL gives ascending, and tapping
            // it again gives descending. Tapping Symbol instead starts at descending.
            var sortingType = current.SortBy != sortBy ? HistoryFilterSortingType.Descending
                : current.SortingType == HistoryFilterSortingType.Descending ? HistoryFilterSortingType.Ascending : HistoryFilterSortingType.Descending;
            // Only the sort fields change here; the period and dates are kept from the current
            // settings.
            _apply(current.With(sortBy: sortBy, sortingType: sortingType));
        });

        /// <summary>
        /// Called by the tab after each rebuild so that SortBy and SortingType are re-read.
        /// </summary>
        public void Refresh() => RaisePropertyChanged(null);
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IHistoryTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IHistoryTabHeaderViewModelBase HistoryTabHeaderViewModel { get; }
        IUIThreadCollection<IDealViewModel> Items { get; }
        LoadingStatusViewModel LoadingStatusViewModel { get; }
    }

    /// <summary>The domain services a history tab reads.</summary>
    [Export(typeof(HistoryTabServices))]
    public sealed class HistoryTabServices
    {
        public HistoryTabServices(ILightDealRepository dealRepository, IHistoryFilterSettingsStorage settingsStorage, IHistoryFilterDateRangeService dateRangeService,
                                  ISymbolStatusOptimizedValueSourceFactory symbolStatusFactory, INavigationService navigationService,
                                  Func<IClosingLightDeal, DealDetailsViewModel> dealDetailsViewModelFactory, IUIThreadDispatcher uiThread)
        {
            DealRepository = dealRepository;
            SettingsStorage = settingsStorage;
            DateRangeService = dateRangeService;
            SymbolStatusFactory = symbolStatusFactory;
            NavigationService = navigationService;
            DealDetailsViewModelFactory = dealDetailsViewModelFactory;
            UIThread = uiThread;
        }

        public ILightDealRepository DealRepository { get; }
        public IHistoryFilterSettingsStorage SettingsStorage { get; }
        public IHistoryFilterDateRangeService DateRangeService { get; }
        public ISymbolStatusOptimizedValueSourceFactory SymbolStatusFactory { get; }
        public INavigationService NavigationService { get; }
        public Func<IClosingLightDeal, DealDetailsViewModel> DealDetailsViewModelFactory { get; }
        public IUIThreadDispatcher UIThread { get; }
    }

    /// <summary>
    /// A history tab: the closing deals (of all symbols, or of one) within the filter's period, in the filter's
    /// order; the footer sums their net P&amp;L, and that of all loaded deals.
    /// </summary>
    public abstract class HistoryTabViewModelBase : NotifyPropertyChangedBase, IHistoryTabViewModel, IDisposable
    {
        private readonly HistoryTabServices _services;
        /// <summary>
        /// The rows the view lays out; Refresh changes them only inside its UI-thread callback.
        /// </summary>
        private readonly UIThreadCollection<IDealViewModel> _items = new UIThreadCollection<IDealViewModel>();
        /// <summary>
        /// Net P&amp;L summed over the rows shown, after the period filter.
        /// </summary>
        private readonly ValueViewModel<decimal> _realizedPL = new ValueViewModel<decimal>();
        /// <summary>
        /// Net P&amp;L summed over every loaded deal in the tab's symbol scope, with the period
        /// ignored.
        /// </summary>
        private readonly ValueViewModel<decimal> _realizedTotalPL = new ValueViewModel<decimal>();
        private readonly HistoryTabHeaderViewModel _header;

        protected HistoryTabViewModelBase(HistoryTabServices services, string symbolName)
        {
            _services = services;
            SymbolName = symbolName;
            // The header reads Settings through a closure and writes through Apply, so it follows
            // this tab's scope.
            _header = new HistoryTabHeaderViewModel(() => Settings, Apply);
            LoadingStatusViewModel = new LoadingStatusViewModel(services.DealRepository);
            // Any change to the loaded deals triggers a full rebuild.
            services.DealRepository.Items.Changed += Refresh;
            services.SettingsStorage.SortingChangedForAll += Refresh;
            services.SettingsStorage.PeriodChangedForAll += Refresh;
            // Per-symbol events carry a symbol name, and OnChangedForSymbol refreshes only on an
            // exact match. An all-symbols tab therefore reacts to them only when the event's name
            // is null.
            services.SettingsStorage.SortingChangedForSymbol += OnChangedForSymbol;
            services.SettingsStorage.PeriodChangedForSymbol += OnChangedForSymbol;
            // Fills the tab once at construction, so it has rows without waiting for an event.
            Refresh();
        }

        /// <summary>The symbol whose deals the tab shows; null for all.</summary>
        public string SymbolName { get; }

        public string Title => MobileStrings.History;

        public abstract TabsViewType TabsViewType { get; }

        /// <summary>
        /// Read fresh from storage on every access; the tab caches nothing.
        /// </summary>
        public IHistoryFilterSymbolSettings Settings => SymbolName == null
            ? _services.SettingsStorage.CurrentAllSymbolsSettings
            : _services.SettingsStorage.GetCurrentSettingsForSymbol(SymbolName);

        public IHistoryTabHeaderViewModelBase HistoryTabHeaderViewModel => _header;
        public IUIThreadCollection<IDealViewModel> Items => _items;
        public LoadingStatusViewModel LoadingStatusViewModel { get; }
        public IValueViewModel<decimal> RealizedPL => _realizedPL;
        public IValueViewModel<decimal> RealizedTotalPL => _realizedTotalPL;

        /// <summary>The period the list covers, as "from - to" in the user's time; none until the range can be told (the server's time is known).</summary>
        public string FilterDescriptionString
        {
            get
            {
                if (!_services.DateRangeService.IsReady)
                    return null;
                // The range comes from the current settings in user time. The fixed day/month/year
                // format with invariant culture keeps the text the same on every device locale.
                var (from, to) = _services.DateRangeService.CalculateRangeInUserTime(Settings);
                return $"{from.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)} - {to.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)}";
            }
        }

        /// <summary>
        /// Uses the same scope rule as the filter screen: the all-symbols settings when SymbolName
        /// is null, and that symbol's settings otherwise.
        /// </summary>
        private void Apply(HistoryFilterSymbolSettings settings)
        {
            if (SymbolName == null)
                _services.SettingsStorage.ApplyAllSymbolsSettings(settings);
            else
                _services.SettingsStorage.ApplySettings(settings, SymbolName);
        }

        private void OnChangedForSymbol(string symbolName)
        {
            if (symbolName == SymbolName)
                Refresh();
        }

        private void Refresh()
        {
            var settings = Settings;
            // This is the scope before the period filter; it feeds the total footer.
            var deals = _services.DealRepository.Items.Where(d => SymbolName == null || d.Symbol?.Name == SymbolName).ToList();
            // Filters on execution time by period, then sorts. The result is materialized once, so
            // the rows and the footer sum use the same set.
            var shown = Sort(deals.Where(d => _services.DateRangeService.IsWithinRange(settings, d.ExecutionTime)), settings).ToList();
            // Each row gets its own symbol status source from the factory, and the row releases it
            // on Dispose.
            var rows = shown.Select(deal => new DealViewModel(deal, _services.SymbolStatusFactory.Create(deal.Symbol),
                                                              d => _services.NavigationService.Navigate(_services.DealDetailsViewModelFactory(d)))).ToList();
            // The deals are read where the repository raises; the list the view lays out changes on the UI thread.
            _services.UIThread.ExecuteAsync(() =>
            {
                // Old rows are disposed before removal so their status sources are released.
                foreach (var item in _items.OfType<IDisposable>())
                    item.Dispose();
                // The list is fully rebuilt rather than diffed on every refresh.
                _items.Clear();
                foreach (var row in rows)
                    _items.Add(row);
            });
            // These sums are set right away rather than inside the UI-thread callback, and they
            // use the same Money conversion as each row's NetPL.
            _realizedPL.Value = Positions.PositionViewModel.Money(shown.Sum(d => d.NetProfit));
            _realizedTotalPL.Value = Positions.PositionViewModel.Money(deals.Sum(d => d.NetProfit));
            _header.Refresh();
            // The description depends on the settings and on readiness, so it is raised again on
            // every refresh.
            RaisePropertyChanged(nameof(FilterDescriptionString));
        }

        public static IEnumerable<IClosingLightDeal> Sort(IEnumerable<IClosingLightDeal> deals, IHistoryFilterSymbolSettings settings)
        {
            // The key is boxed as object, so ordering uses each field's own comparison, and a null
            // symbol name sorts first when ascending. Size sorts by raw volume, not by the lots a
            // row shows. ClosingTime and any unlisted option fall back to execution time.
            Func<IClosingLightDeal, object> key = settings.SortBy switch
            {
                HistoryFilterSortByOptions.OpeningTime => d => d.PositionOpenTime,
                HistoryFilterSortByOptions.Symbol => d => d.Symbol?.Name,
                HistoryFilterSortByOptions.Direction => d => d.TradeSide,
                HistoryFilterSortByOptions.Size => d => d.ClosedSize?.Volume ?? 0m,
                HistoryFilterSortByOptions.NetPL => d => d.NetProfit,
                _ => d => d.ExecutionTime,
            };
            // LINQ ordering is stable, so ties keep the repository's order in both directions.
            return settings.SortingType == HistoryFilterSortingType.Descending ? deals.OrderByDescending(key) : deals.OrderBy(key);
        }

        public void Dispose()
        {
            // Detaches exactly the handlers the constructor attached; while they stay attached,
            // the repository and storage keep this tab reachable and keep rebuilding it.
            _services.DealRepository.Items.Changed -= Refresh;
            _services.SettingsStorage.SortingChangedForAll -= Refresh;
            _services.SettingsStorage.PeriodChangedForAll -= Refresh;
            _services.SettingsStorage.SortingChangedForSymbol -= OnChangedForSymbol;
            _services.SettingsStorage.PeriodChangedForSymbol -= OnChangedForSymbol;
            LoadingStatusViewModel.Dispose();
        }
    }

    /// <summary>The trade app's history tab: the deals of all symbols.</summary>
    [Export(typeof(MainHistoryTabViewModel), InstanceKind.PerDependency)]
    public class MainHistoryTabViewModel : HistoryTabViewModelBase
    {
        /// <summary>
        /// A null symbol name selects the all-symbols scope.
        /// </summary>
        public MainHistoryTabViewModel(HistoryTabServices services) : base(services, null)
        {
        }

        public override TabsViewType TabsViewType => TabsViewType.History;
    }

    /// <summary>A symbol screen's history tab: that symbol's deals, with a filter of its own.</summary>
    [Export(typeof(SymbolHistoryTabViewModel), InstanceKind.PerDependency)]
    public class SymbolHistoryTabViewModel : HistoryTabViewModelBase
    {
        /// <summary>
        /// A null symbol also gives a null name, so such a tab uses the all-symbols scope like the
        /// main tab.
        /// </summary>
        public SymbolHistoryTabViewModel(ISymbol symbol, HistoryTabServices services) : base(services, symbol?.Name)
        {
        }

        public override TabsViewType TabsViewType => TabsViewType.Symbol;
    }
}
