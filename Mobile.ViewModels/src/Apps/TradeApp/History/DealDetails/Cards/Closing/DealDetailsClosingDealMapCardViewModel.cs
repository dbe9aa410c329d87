/*
 * Builds the closing-deal card and its small chart. The card derives the position's side, result,
 * pips, duration and fees from the closing deal, and builds up to two price markers, at opening
 * and at closing. The chart view model chooses a bar period from the position's life and asks the
 * chart source for that symbol's bars. It loads older history until the bars reach back before the
 * opening, keeps the bars in the window, then releases the source. The markers and bars share one
 * price range, so both stay in view.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Deals;
using Common.Domain.Traders;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Mobile.AlgoModel.DataManager;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// A closing deal's map card: the position it closed (its side, size, life, fees and result in the account's currency
    /// and in pips) and its opening and closing points on the symbol's bars of that time.
    /// </summary>
    public sealed class DealDetailsClosingDealMapCardViewModel : NotifyPropertyChangedBase, IDealDetailsClosingDealMapCardViewModel
    {
        private readonly IClosingLightDeal _deal;
        private readonly string _currency;

        /// <param name="platformLink">The broker's web platform: named on the shared image and carried by its QR code.</param>
        public DealDetailsClosingDealMapCardViewModel(IClosingLightDeal deal, IChartSourceRepository chartSource, ICIdTraderAccount account,
                                                      IUserTimeOffsetService userTime, string platformLink)
        {
            _deal = deal;
            // Null when no account is given; currency labels are then null, and the closing
            // marker's text ends in a space.
            _currency = account?.DepositCurrency;
            // The closing deal trades against the position, so a Sell that closes becomes a Buy
            // position here.
            TradeSide = deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
            BrokerTitleViewModel = new BrokerTitleViewModel(account?.BrokerTitle, platformLink);
            DeeplinkToShare = platformLink;
            var points = new List<IClosingDealChartPointViewModel>();
            // A marker is added only for a price the deal has, so the chart may get one marker or
            // none.
            if (deal.EntryPrice is { } entry)
                points.Add(new ClosingDealChartPointViewModel(deal.PositionOpenTime, entry, TradeSide, Volume, string.Empty));
            if (deal.ExecutionPrice is { } exit)
                points.Add(new ClosingDealChartPointViewModel(deal.ExecutionTime, exit, deal.TradeSide, Volume, NetPnl + " " + _currency));
            ChartViewModel = new ClosingDealChartViewModel(deal, points, chartSource, userTime);
        }

        /// <summary>The position's side (the closing deal trades the other way).</summary>
        public TradeSide TradeSide { get; }
        public string SymbolName => _deal.Symbol?.Name;
        public string SymbolDescription => _deal.Symbol?.Description;
        public string NetPnl => PositionViewModel.FormatMoney(_deal.NetProfit);
        public string NetPnlCurrency => _currency;
        /// <summary>
        /// A zero result counts as positive.
        /// </summary>
        public bool IsNetPnlPositive => _deal.NetProfit >= 0m;
        /// <summary>
        /// Shown with one decimal, or "-" when any input is missing or the pip size is zero.
        /// </summary>
        public string Pips => PipsValue?.ToString("0.0", CultureInfo.InvariantCulture) ?? "-";
        /// <summary>
        /// Null pips compare as false, so missing pips are not shown as positive.
        /// </summary>
        public bool IsPipsPositive => PipsValue >= 0m;

        /// <summary>The position's life, as d.hh:mm:ss (days only when there are any).</summary>
        public string Duration => (_deal.ExecutionTime - _deal.PositionOpenTime) is var life && life >= TimeSpan.Zero
            ? life.ToString(life.TotalDays >= 1 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss", CultureInfo.InvariantCulture) : "-";

        /// <summary>Commissions, swaps and the conversion fee together: what lies between the gross and the net result.</summary>
        public string Fees => PositionViewModel.FormatMoney(_deal.NetProfit - _deal.GrossProfit);
        public string FeesCurrency => _currency;
        public string TradingDirection => TradeSide.ToLocalizedString();
        /// <summary>
        /// A deal without a closed size shows a volume of 0.
        /// </summary>
        public string Volume => PositionViewModel.FormatSize(_deal.ClosedSize?.Volume ?? 0m);
        public string VolumeDisplayName => MobileStrings.Volume;
        public string VolumeUnit => _deal.Symbol?.BaseAsset?.Name;
        public IClosingDealChartViewModel ChartViewModel { get; }
        public IBrokerTitleViewModel BrokerTitleViewModel { get; }
        public string DeeplinkToShare { get; }

        /// <summary>The move from the entry to the closing price in the symbol's pips, in the position's favour.</summary>
        private decimal? PipsValue => _deal.EntryPrice is { } entry && _deal.ExecutionPrice is { } exit && _deal.Symbol?.DigitsInfo?.PipSize is { } pip && pip != 0m
            ? (exit - entry) / pip * (TradeSide == TradeSide.Buy ? 1 : -1) : null;
    }

    /// <summary>
    /// The bars of the deal's time from the chart source: in the shortest period of <see cref="Frames"/> in which the
    /// position's life takes at most <see cref="MaxBars"/> bars, from <see cref="MarginBars"/> bars before its opening to as
    /// many after its closing (older history is loaded until the opening is reached).
    /// </summary>
    public sealed class ClosingDealChartViewModel : NotifyPropertyChangedBase, IClosingDealChartViewModel, IChartSourceCommand
    {
        /// <summary>
        /// Must stay in ascending order: the period is picked by taking the first match.
        /// </summary>
        private static readonly TimeFrame[] Frames =
            { Common.Domain.TrendBars.TimeFrame.Minute, Common.Domain.TrendBars.TimeFrame.Minute5, Common.Domain.TrendBars.TimeFrame.Minute15,
              Common.Domain.TrendBars.TimeFrame.Hour, Common.Domain.TrendBars.TimeFrame.Hour4, Common.Domain.TrendBars.TimeFrame.Daily };
        private const int MaxBars = 30;
        private const int MarginBars = 5;

        private readonly UIThreadDataManager _dataManager = new();
        private readonly DateTime _from;
        private readonly DateTime _to;
        private IChartSourceToken _token;

        public ClosingDealChartViewModel(IClosingLightDeal deal, List<IClosingDealChartPointViewModel> points, IChartSourceRepository chartSource,
                                         IUserTimeOffsetService userTime)
        {
            var life = deal.ExecutionTime - deal.PositionOpenTime;
            // Takes the first period in which the life fits in 30 bars. For example, 180 min
            // exceeds 30 on Minute and 150 on Minute5 but fits 450 on Minute15. Lives beyond 30
            // daily bars fall back to Weekly.
            var frame = Frames.Where(f => life.TotalMinutes <= f.ToMinutes() * MaxBars).DefaultIfEmpty(Common.Domain.TrendBars.TimeFrame.Weekly).First();
            TimeFrame = frame;
            // Five bars of the chosen period on each side; with Minute15 that is 75 min before the
            // opening and after the closing.
            var margin = TimeSpan.FromMinutes(frame.ToMinutes() * MarginBars);
            _from = deal.PositionOpenTime - margin;
            _to = deal.ExecutionTime + margin;
            Points = points;
            DealHasProfit = deal.NetProfit >= 0m;
            UserTimeOffsetService = userTime;
            var now = DateTime.UtcNow;
            // The user's offset is taken once, at construction, and stays fixed for this chart.
            DateTimeTransformationCalculator = new DateTimeTransformationCalculator(_dataManager) { Offset = userTime == null ? TimeSpan.Zero : userTime.UtcToUserTime(now) - now };
            _token = chartSource.CreateToken(deal.Symbol?.Name, new StandardTimeFramePeriod(frame));
            _token.InitialLoaded += Read;
            _token.HistoryLoaded += OnHistoryLoaded;
            _token.ErrorHandled += Release;
            // The loaded event may have fired before the handler was attached, so an already
            // loaded token is read at once.
            if (_token.IsInitialLoaded)
                Read();
        }

        public bool IsDataLoaded { get; private set; }
        public int TrendBarsCount => _dataManager.RecordCount;
        public MinMax? MinMax { get; private set; }
        public IViewPort ViewPort { get; private set; }
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }
        public TimeFrame? TimeFrame { get; }
        public string TimeFrameDisplayName => TimeFrame?.ToShortName();
        public IUIThreadDataManager UIThreadDataManager => _dataManager;
        public IUserTimeOffsetService UserTimeOffsetService { get; }
        public List<IClosingDealChartPointViewModel> Points { get; }
        public bool DealHasProfit { get; }

        private void OnHistoryLoaded(int count) => Read();

        /// <summary>
        /// Does nothing once the token is released, so late events cannot read again.
        /// </summary>
        private void Read() => _token?.InvokeCommand(this);

        void IChartSourceCommand.Handle(TrendBarsSourceData trendBarsSourceData)
        {
            var bars = trendBarsSourceData.TrendBars;
            // The first bar is taken as the earliest. While it opens after the window's start and
            // more history exists, older bars are requested. HistoryLoaded then reads again, and
            // this repeats until the window is covered or history runs out.
            if (bars.Count > 0 && bars[0].OpenDateTime.DateTime > _from && _token.HasMoreHistory)
            {
                _token.LoadHistoryAsync();
                return;
            }
            // From here the bars are final; the source is released before they are used.
            Release();
            // Both window ends are inclusive and compared on bar opening times.
            var shown = bars.Where(b => b.OpenDateTime.DateTime >= _from && b.OpenDateTime.DateTime <= _to).ToList();
            _dataManager.Reset(shown);
            if (shown.Count > 0)
            {
                var prices = Points.Select(p => p.Price).ToList();
                // The bar range is widened to the markers' prices, so a marker outside the bars'
                // highs and lows still fits. With no bars, MinMax keeps its last value.
                MinMax = new MinMax(shown.Min(b => b.Low), shown.Max(b => b.High)) is var range && prices.Count > 0
                    ? new MinMax(Math.Min(range.Min, prices.Min()), Math.Max(range.Max, prices.Max())) : range;
            }
            ViewPort = new ViewPort(new ChartXCoordinate(), shown.Count - 1, 0);
            IsDataLoaded = true;
            // A null name tells listeners that every property may have changed.
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Ticks are ignored; the chart shows bars only.
        /// </summary>
        void IChartSourceCommand.Handle(TicksSourceData ticksSourceData) { }

        /// <summary>The deal is closed: its bars are read once, then the source is let go.</summary>
        private void Release()
        {
            // The null check lets an error, a finished read or both call this more than once.
            // After an error IsDataLoaded stays false.
            if (_token == null)
                return;
            _token.InitialLoaded -= Read;
            _token.HistoryLoaded -= OnHistoryLoaded;
            _token.ErrorHandled -= Release;
            _token.Dispose();
            _token = null;
        }
    }

    public sealed class ClosingDealChartPointViewModel : IClosingDealChartPointViewModel
    {
        private readonly string _profit;

        public ClosingDealChartPointViewModel(DateTime time, decimal price, TradeSide tradeSide, string volume, string profit)
        {
            Time = time;
            // Converted from decimal to double for the chart's coordinates.
            Price = (double)price;
            TradeSide = tradeSide;
            Volume = volume;
            _profit = profit;
        }

        public DateTime Time { get; }
        public double Price { get; }
        public TradeSide TradeSide { get; }
        public string Volume { get; }
        /// <summary>
        /// Returns the text given at construction, already formatted by the card.
        /// </summary>
        public string GetProfitString() => _profit;
    }

    public sealed class BrokerTitleViewModel : IBrokerTitleViewModel
    {
        public BrokerTitleViewModel(string brokerName, string platformLink)
        {
            BrokerName = brokerName;
            BrokerPlatformLink = platformLink;
            // The logo is chosen from the broker's name, which may be null when the card has no
            // account.
            BrokerLogoViewModel = new BrokerLogoViewModel(brokerName);
        }

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }
        public string BrokerName { get; }
        public string BrokerPlatformLink { get; }
    }
}
