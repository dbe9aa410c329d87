/*
 * Turns one watchlist symbol item into a bindable row: its quotes, state and price directions are
 * forwarded as property-change notifications, and it drives a small spark chart. The row follows
 * the wrapper, re-attaching whenever the wrapper swaps its item. The spot-quote subscription and
 * the chart token depend on how many PropertyChanged handlers are attached. Each add or remove
 * adjusts a counter and queues UpdateQuotesSubscription on the main thread. That method subscribes
 * only while someone listens, the row is not disposed and a symbol model exists, and it rebuilds
 * the chart token whenever the subscribed symbol changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.TrendBars;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A watchlist row: the symbol's name, quotes, daily change and state; raises PropertyChanged when the symbol
    /// item behind it changes.
    /// </summary>
    public interface IWatchlistSymbolViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        string SymbolName { get; }
        Quote? Bid { get; }
        Quote? Ask { get; }
        Quote? High { get; }
        Quote? Low { get; }
        SymbolState SymbolState { get; }
        decimal? PriceDeviationInPercentage { get; }
        decimal? PriceDeviationInPips { get; }
        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }
        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
        string Spread { get; }
        bool IsTradeEnabled { get; }

        /// <summary>How many positions of the symbol are open.</summary>
        int PositionsCount { get; }

        string DailyDeviationText { get; }

        /// <summary>Tells, in a dialog, what the symbol's state means (closed market, disabled trading...).</summary>
        IMobileCommand DescribeSymbolStateCommand { get; }
    }

    /// <summary>A watchlist row with its trade buttons, its small chart, and taps that open the symbol's screens.</summary>
    public interface IWatchlistSymbolWithSparkChartViewModel : IWatchlistSymbolViewModelBase
    {
        ISparkChartViewModel ChartViewModel { get; }
        IMobileCommand BuyCommand { get; }
        IMobileCommand SellCommand { get; }
        IMobileCommand ShowSymbolOverviewCommand { get; }
        IMobileCommand ShowPhoneFullScreenChartCommand { get; }
    }

    public class WatchlistSymbolViewModel : NotifyPropertyChangedBase, IWatchlistSymbolWithSparkChartViewModel, IDisposable
    {
        private readonly IWatchlistSymbolWrapper _wrapper;
        private readonly WatchlistRowServices _services;
        private IWatchlistSymbolItem _item;
        /// <summary>
        /// Counts the handlers attached through the explicit event. It changes with Interlocked
        /// because handlers may be added on any thread while UpdateQuotesSubscription reads the
        /// count on the main thread.
        /// </summary>
        private int _listeners;
        private bool _isDisposed;
        private ISubscription _quotesSubscription;
        /// <summary>
        /// The symbol the current subscription and chart token are for, null when there are none;
        /// it is compared by reference to skip needless re-subscribing.
        /// </summary>
        private ISymbol _subscribedSymbol;
        private IChartSourceToken _chartToken;
        /// <summary>
        /// How many of the newest closes the spark chart keeps; it is set together with each new
        /// chart token.
        /// </summary>
        private int _chartBars;
        private readonly SparkChartViewModel _chart = new SparkChartViewModel();

        public WatchlistSymbolViewModel(IWatchlistSymbolWrapper wrapper, WatchlistRowServices services)
        {
            _wrapper = wrapper;
            _services = services;
            var navigation = services.NavigationService;
            // SymbolName and SymbolState are read when the command runs, so the dialog describes
            // whichever item is attached at that moment.
            DescribeSymbolStateCommand = new MobileCommand(() => navigation.Navigate(
                new ModelessConfirmationDialogFragmentViewModel(navigation, SymbolName, SymbolState.ToToolTip(), MobileStrings.OK, null)));
            // The order screen is built for the symbol model current at tap time, and only while
            // that symbol allows trading.
            BuyCommand = new MobileCommand(() => navigation.Navigate(services.CreateOrderFactory.Create(Symbol, TradeSide.Buy)), () => IsTradeEnabled);
            SellCommand = new MobileCommand(() => navigation.Navigate(services.CreateOrderFactory.Create(Symbol, TradeSide.Sell)), () => IsTradeEnabled);
            // The overview's cards ask the servers as they are made: it is made on the main thread (a command runs on the UI thread).
            ShowSymbolOverviewCommand = new MobileCommand(() => services.MainThread.ExecuteAsync(() => navigation.Navigate(services.SymbolOverviewFactory.Create(Symbol))),
                                                          () => Symbol != null);
            // Without a full-screen chart factory this command stays disabled, even when a symbol
            // is present.
            ShowPhoneFullScreenChartCommand = new MobileCommand(() => navigation.Navigate(services.FullScreenChartFactory.Create(Symbol)),
                () => Symbol != null && services.FullScreenChartFactory != null);
            _services.PositionRepository.Positions.Changed += OnPositionsChanged;
            // The wrapper is listened to before the first Attach, so the row always tracks the
            // item the wrapper currently holds.
            _wrapper.SymbolItemChanged += OnSymbolItemChanged;
            Attach(wrapper.WatchlistSymbolItem);
        }

        /// <summary>
        /// Null while there is no item or the item has no symbol model; the commands and the
        /// subscription check for that.
        /// </summary>
        private ISymbol Symbol => _item?.TryGetSymbolModel();

        public bool IsTradeEnabled => Symbol?.IsTradingEnabled ?? false;
        /// <summary>
        /// Matches positions by symbol name and is recounted on every read; PositionRepository
        /// changes raise it through OnPositionsChanged.
        /// </summary>
        public int PositionsCount => _services.PositionRepository.Positions.Count(p => p.Symbol?.Name == SymbolName);
        public string DailyDeviationText => DailyChangePercentConverter.Convert(PriceDeviationInPercentage);
        public ISparkChartViewModel ChartViewModel => _chart;
        public IMobileCommand BuyCommand { get; }
        public IMobileCommand SellCommand { get; }
        public IMobileCommand ShowSymbolOverviewCommand { get; }
        public IMobileCommand ShowPhoneFullScreenChartCommand { get; }

        private void OnPositionsChanged() => RaisePropertyChanged(nameof(PositionsCount));

        /// <summary>
        /// A row that a view shows listens to the view model (the row's holder adds its handler on the main thread);
        /// the symbol's spot quotes are subscribed while at least one listens, so only the shown symbols' prices come.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                // Only the count is read later. Quick adds and removes therefore collapse into
                // whatever count holds when each queued update runs, and running the update again
                // is harmless.
                PropertyChanged += value;
                System.Threading.Interlocked.Increment(ref _listeners);
                _services.MainThread.ExecuteAsync(UpdateQuotesSubscription);
            }
            remove
            {
                PropertyChanged -= value;
                System.Threading.Interlocked.Decrement(ref _listeners);
                _services.MainThread.ExecuteAsync(UpdateQuotesSubscription);
            }
        }

        private void UpdateQuotesSubscription()
        {
            // The wanted symbol is null once nobody listens or the row is disposed, which tears
            // the subscription down.
            var symbol = _listeners > 0 && !_isDisposed ? Symbol : null;
            // Same symbol as now, including null with null: nothing to do, so each extra listener
            // neither re-subscribes nor rebuilds the chart.
            if (symbol == _subscribedSymbol)
                return;
            // The old subscription is dropped before the new one is made, so at most one is held
            // per row.
            _quotesSubscription?.Unsubscribe();
            _quotesSubscription = symbol == null ? null : _services.SpotQuoteSubscriptionManager.SubscribeToSymbol(symbol);
            _subscribedSymbol = symbol;
            UpdateChartToken(symbol);
        }

        /// <summary>
        /// A shown row's small chart: the closes of the spark chart period's bars (a day of hourly bars, a week of
        /// four-hour bars or a month of daily ones, as the settings choose), the last one following the quotes.
        /// </summary>
        private void UpdateChartToken(ISymbol symbol)
        {
            // The previous token is disposed and cleared first, so a null symbol or a missing
            // chart repository leaves the row with no chart source.
            _chartToken?.Dispose();
            _chartToken = null;
            if (symbol == null || _services.ChartSourceRepository == null)
                return;
            // With no settings storage the value reads as 0, and every value other than Week or
            // Month takes the last arm. Week gives 42 four-hour bars, which is 7 days times 6
            // bars.
            var (frame, bars) = (SparkChartPeriod)(_services.SettingsStorage?.GetLong(SparkChartSettingsViewModel.StorageKey) ?? 0) switch
            {
                SparkChartPeriod.Week => (TimeFrame.Hour4, 42),
                SparkChartPeriod.Month => (TimeFrame.Daily, 30),
                _ => (TimeFrame.Hour, 24)
            };
            // Set before the token exists, so the first UpdateChart already trims to the new
            // count.
            _chartBars = bars;
            _chartToken = _services.ChartSourceRepository.CreateToken(symbol.Name, new StandardTimeFramePeriod(frame));
            // Both the first load and every live update re-read all the closes and redraw.
            _chartToken.InitialLoaded += UpdateChart;
            _chartToken.LiveDataUpdated += (_, _) => UpdateChart();
        }

        private void UpdateChart()
        {
            var closes = new BarCloses();
            // The token hands its data to BarCloses. Tick data leaves the closes empty, and with
            // no token the chart gets no points.
            _chartToken?.InvokeCommand(closes);
            // Keeps only the newest _chartBars closes: 50 closes with 42 bars skips 8; 30 closes
            // skips Math.Max(0, -12), which is 0, and keeps all 30.
            _chart.Points = closes.Closes.Skip(Math.Max(0, closes.Closes.Count - _chartBars)).ToList();
        }

        /// <summary>Reads a chart token's bars' closes.</summary>
        private sealed class BarCloses : IChartSourceCommand
        {
            public IReadOnlyList<double> Closes { get; private set; } = Array.Empty<double>();
            /// <summary>
            /// Replaces the list on each call, so the last trend-bar data handled wins.
            /// </summary>
            public void Handle(TrendBarsSourceData data) => Closes = data.TrendBars.Select(b => b.Close).ToList();
            public void Handle(TicksSourceData ticksSourceData) { }
        }

        public IWatchlistSymbolWrapper Wrapper => _wrapper;

        public string SymbolName => _item?.Name;
        public Quote? Bid => _item?.Bid;
        public Quote? Ask => _item?.Ask;
        public Quote? High => _item?.High;
        public Quote? Low => _item?.Low;
        /// <summary>
        /// Unknown while no item is attached.
        /// </summary>
        public SymbolState SymbolState => _item?.SymbolState ?? SymbolState.Unknown;
        public TrendDirection AskDirection => _item?.AskDirection ?? default;
        public TrendDirection BidDirection => _item?.BidDirection ?? default;
        public decimal? PriceDeviationInPercentage => _item?.DailyChange?.Value?.PriceDeviationInPercentage;
        public decimal? PriceDeviationInPips => _item?.DailyChange?.Value?.PriceDeviationInPips;
        /// <summary>
        /// A new object is built on each read, pairing the current value with the current state.
        /// </summary>
        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => new SymbolPriceDeviation(PriceDeviationInPercentage, SymbolState);
        public ISymbolPriceDeviation SymbolPriceDeviationInPips => new SymbolPriceDeviation(PriceDeviationInPips, SymbolState);
        public IMobileCommand DescribeSymbolStateCommand { get; }

        /// <summary>The spread in the quotes' format, or null while a side has no quote.</summary>
        public string Spread => Bid is { } bid && Ask is { } ask ? bid.DigitsInfo.FormatPrice(ask.Value - bid.Value) : null;

        private void Attach(IWatchlistSymbolItem item)
        {
            // The old item's handlers are removed first, so a replaced item no longer raises into
            // this row; Attach(null) therefore only detaches.
            if (_item != null)
            {
                _item.QuotesChanged -= OnQuotesChanged;
                _item.SymbolStateChanged -= OnSymbolStateChanged;
                _item.AskDirectionChanged -= OnAskDirectionChanged;
                _item.BidDirectionChanged -= OnBidDirectionChanged;
            }
            _item = item;
            if (_item != null)
            {
                _item.QuotesChanged += OnQuotesChanged;
                _item.SymbolStateChanged += OnSymbolStateChanged;
                _item.AskDirectionChanged += OnAskDirectionChanged;
                _item.BidDirectionChanged += OnBidDirectionChanged;
            }
        }

        private void OnSymbolItemChanged()
        {
            Attach(_wrapper.WatchlistSymbolItem);
            // Re-evaluated because the new item may carry a different symbol model; it still
            // subscribes only while someone listens.
            UpdateQuotesSubscription();
            // The rows refresh their name and layout on a change of every property (null), their prices by name.
            RaisePropertyChanged(null);
            // All four flags are set so that every price property is raised for the new item, not
            // just the ones that would otherwise have changed.
            RaiseQuotesChanged(new QuoteChangedFlags { WasBidChanged = true, WasAskChanged = true, WasHighChanged = true, WasLowChanged = true });
            OnSymbolStateChanged();
            OnAskDirectionChanged();
            OnBidDirectionChanged();
        }

        /// <summary>The rows update each value on its own property's name.</summary>
        private void OnQuotesChanged(IQuoteChangedFlags flags) => RaiseQuotesChanged(flags);

        private void RaiseQuotesChanged(IQuoteChangedFlags flags)
        {
            // Only the quotes that changed are raised by name, but the spread and daily-change
            // properties are raised on every quote change.
            if (flags.WasBidChanged)
                RaisePropertyChanged(nameof(Bid));
            if (flags.WasAskChanged)
                RaisePropertyChanged(nameof(Ask));
            if (flags.WasHighChanged)
                RaisePropertyChanged(nameof(High));
            if (flags.WasLowChanged)
                RaisePropertyChanged(nameof(Low));
            RaisePropertyChanged(nameof(Spread));
            // The daily change follows the bid.
            RaisePropertyChanged(nameof(SymbolPriceDeviationInPercentage));
            RaisePropertyChanged(nameof(SymbolPriceDeviationInPips));
            RaisePropertyChanged(nameof(DailyDeviationText));
        }

        private void OnSymbolStateChanged()
        {
            RaisePropertyChanged(nameof(SymbolState));
            // Raised with the state because trading availability is read from the symbol and may
            // change along with it.
            RaisePropertyChanged(nameof(IsTradeEnabled));
        }

        private void OnAskDirectionChanged() => RaisePropertyChanged(nameof(AskDirection));

        private void OnBidDirectionChanged() => RaisePropertyChanged(nameof(BidDirection));

        public void Dispose()
        {
            _services.PositionRepository.Positions.Changed -= OnPositionsChanged;
            // Detaching leaves Symbol null, and _isDisposed is set before the update, so the
            // subscription and chart token are dropped whatever the listener count.
            Attach(null);
            _isDisposed = true;
            UpdateQuotesSubscription();
            _wrapper.SymbolItemChanged -= OnSymbolItemChanged;
        }
    }
}
