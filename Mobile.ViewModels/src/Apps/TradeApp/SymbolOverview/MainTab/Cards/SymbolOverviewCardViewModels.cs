/*
 * Provides the view models behind the symbol overview's cards: trader sentiment, depth of market,
 * the next economic event, the broker's description, trading conditions, market hours and
 * leverage. Each takes the symbol plus an optional source. Cards backed by a repository start a
 * request in the constructor and notify their properties when it answers. When the source is
 * missing or the answer fails, the card is left empty or hidden. Cards that hold subscriptions
 * (sentiment, depth, inverted rate) release them in Dispose, which the owner must call. The
 * inverted rate reshapes the symbol's own quotes, swapping sides and trends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.CId.Sentiments;
using Common.Domain.EconomicCalendar;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.SymbolDescription;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.User;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>The buyers' and sellers' shares among the traders of the symbol.</summary>
    public interface ISymbolOverviewSentimentsCardViewModel : INotifyPropertyChanged
    {
        /// <summary>Whole percents (the view's two-side bar takes whole numbers).</summary>
        int BuyPercentage { get; }

        int SellPercentage { get; }

        /// <summary>Where the card is shown: near the top while there are live sentiments, else at the bottom.</summary>
        SymbolSentimentVisibility Visibility { get; }
    }

    /// <summary>
    /// Keeps the sentiment object from the repository and re-reads its percentages on each update.
    /// </summary>
    public sealed class SymbolOverviewSentimentsCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewSentimentsCardViewModel, IDisposable
    {
        private readonly ILiveSentimentRepository _repository;
        private readonly string _symbolName;
        private readonly ISymbolSentiment _sentiment;

        public SymbolOverviewSentimentsCardViewModel(ISymbol symbol, ILiveSentimentRepository repository)
        {
            _repository = repository;
            _symbolName = symbol.Name;
            // Subscribes before reading, and Dispose unsubscribes by the stored name; with no
            // repository the card stays at zero percent and at the bottom.
            _repository?.Subscribe(_symbolName);
            _sentiment = _repository?.GetSentiment(_symbolName);
            if (_sentiment != null)
                _sentiment.Updated += OnUpdated;
        }

        /// <summary>
        /// Math.Round rounds halves to even, so 62.5 shows as 62 and 37.5 as 38.
        /// </summary>
        public int BuyPercentage => (int)Math.Round(_sentiment?.BuyPercentage ?? 0);

        public int SellPercentage => (int)Math.Round(_sentiment?.SellPercentage ?? 0);

        /// <summary>
        /// Top only when a sentiment exists, has data and is not obsolete.
        /// </summary>
        public SymbolSentimentVisibility Visibility => _sentiment != null && _sentiment.HasData && !_sentiment.IsObsolete
            ? SymbolSentimentVisibility.Top : SymbolSentimentVisibility.Bottom;

        /// <summary>
        /// All three are computed from the sentiment on read, so each update re-raises them.
        /// </summary>
        private void OnUpdated()
        {
            RaisePropertyChanged(nameof(BuyPercentage));
            RaisePropertyChanged(nameof(SellPercentage));
            RaisePropertyChanged(nameof(Visibility));
        }

        public void Dispose()
        {
            if (_sentiment != null)
                _sentiment.Updated -= OnUpdated;
            _repository?.Unsubscribe(_symbolName);
        }
    }

    /// <summary>The top levels of the symbol's depth of market, with a way to the full screen.</summary>
    public interface ISymbolOverviewMarketDepthCardViewModel : INotifyPropertyChanged
    {
        MarketDepthCollectionViewModel CollectionViewModel { get; }

        bool IsEnabledForSymbol { get; }

        IMobileCommand NavigateToMarketDepthPageCommand { get; }

        MarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }
    }

    public sealed class SymbolOverviewMarketDepthCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewMarketDepthCardViewModel, IDisposable
    {
        private readonly MarketDepthPageViewModel _depth;

        public SymbolOverviewMarketDepthCardViewModel(Func<MarketDepthPageViewModel> createDepth, bool isEnabledForSymbol, INavigationService navigationService,
                                                      MarketDepthTradingAvailabilityViewModel tradingAvailability)
        {
            MarketDepthTradingAvailabilityViewModel = tradingAvailability;
            IsEnabledForSymbol = isEnabledForSymbol;
            // The page is made only when the symbol has depth; the card keeps it for its
            // collection and disposes it, and otherwise binds to a new empty collection.
            _depth = isEnabledForSymbol ? createDepth() : null;
            CollectionViewModel = _depth?.CollectionViewModel ?? new MarketDepthCollectionViewModel();
            // Each tap builds a fresh page for navigation, separate from the card's own; the
            // command is disabled when the symbol has no depth.
            NavigateToMarketDepthPageCommand = new MobileCommand(() => navigationService.Navigate(createDepth()), () => isEnabledForSymbol);
        }

        public MarketDepthCollectionViewModel CollectionViewModel { get; }

        public bool IsEnabledForSymbol { get; }

        public IMobileCommand NavigateToMarketDepthPageCommand { get; }

        public MarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }

        public void Dispose() => _depth?.Dispose();
    }

    /// <summary>The next important economic event for the symbol's currencies.</summary>
    public interface ISymbolOverviewNewsCardViewModel : INotifyPropertyChanged
    {
        INewsInfoViewModel MainNewsInfoViewModel { get; }

        bool IsVisible { get; }

        IMobileCommand MoreEventsCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }

    public sealed class SymbolOverviewNewsCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewNewsCardViewModel
    {
        private readonly MobileCommand _showDetailsCommand;
        private INewsInfoViewModel _mainNewsInfoViewModel;

        public SymbolOverviewNewsCardViewModel(ISymbol symbol, IMainNewsInfoProvider provider, IUserTimeOffsetService userTime,
                                               INavigationService navigationService, Func<object> createTimeline)
        {
            // Always enabled; the caller's factory builds the timeline on each tap.
            MoreEventsCommand = new MobileCommand(() => navigationService.Navigate(createTimeline()));
            _showDetailsCommand = new MobileCommand(() => navigationService.Navigate(new NewsDetailsViewModel(_mainNewsInfoViewModel)),
                                                    () => _mainNewsInfoViewModel != null);
            if (provider != null)
                provider.GetAsync(symbol, PublicCancellationToken.None).ContinueWith(task =>
                {
                    if (task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && task.Result != null)
                        MainNewsInfoViewModel = new NewsInfoViewModel(task.Result, userTime);
                });
        }

        public INewsInfoViewModel MainNewsInfoViewModel
        {
            get => _mainNewsInfoViewModel;
            // The setter also notifies IsVisible and the details command, since both read this
            // field.
            private set
            {
                _mainNewsInfoViewModel = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsVisible));
                _showDetailsCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsVisible => _mainNewsInfoViewModel != null;

        public IMobileCommand MoreEventsCommand { get; }

        public IMobileCommand ShowDetailsCommand => _showDetailsCommand;
    }

    /// <summary>The broker's description of the symbol, with its picture.</summary>
    public interface ISymbolOverviewSymbolDescriptionCardViewModel : INotifyPropertyChanged
    {
        string DescriptionHtml { get; }

        byte[] ImageByteArray { get; }

        bool IsImageVisible { get; }

        bool IsVisible { get; }
    }

    public sealed class SymbolOverviewSymbolDescriptionCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewSymbolDescriptionCardViewModel
    {
        private ISymbolDescription _description;

        public SymbolOverviewSymbolDescriptionCardViewModel(ISymbol symbol, ISymbolDescriptionRepository repository)
        {
            if (repository != null)
                repository.GetAsync(symbol.Id, System.Threading.CancellationToken.None).Completed += result =>
                {
                    // A failed request leaves the description null, so the card stays hidden.
                    if (!result.Succeed)
                        return;
                    _description = result.SymbolDescription;
                    // An empty name refreshes every property, since all of them read the
                    // description.
                    RaisePropertyChanged(string.Empty);
                };
        }

        public string DescriptionHtml => _description?.DescriptionHtml;

        public byte[] ImageByteArray => _description?.ImageByteArray;

        /// <summary>
        /// Needs actual bytes: a null or empty array hides the picture.
        /// </summary>
        public bool IsImageVisible => ImageByteArray != null && ImageByteArray.Length > 0;

        public bool IsVisible => !string.IsNullOrEmpty(DescriptionHtml);
    }

    /// <summary>The symbol's trading conditions as name and value rows.</summary>
    public interface ISymbolOverviewDetailsCardViewModel : INotifyPropertyChanged
    {
        string SymbolDescription { get; }

        IReadOnlyList<ISymbolPropertyViewModel> PropertiesBlock { get; }

        bool IsInvertedRateVisible { get; }

        InvertedRateViewModel InvertedRate { get; }
    }

    public sealed class SymbolOverviewDetailsCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewDetailsCardViewModel
    {
        /// <summary>
        /// Everything but the inverted rate is read once here, so the rows do not follow later
        /// symbol changes.
        /// </summary>
        public SymbolOverviewDetailsCardViewModel(ISymbol symbol)
        {
            SymbolDescription = symbol.Description;
            // Rows keep this fixed order, and rows whose DigitsInfo or LotsConstraints is missing
            // carry a null value. Formats use the current culture: in an English culture "#,0.##"
            // turns 100000 into "100,000", and "0.##" turns 0.5 into "0.5".
            var rows = new List<ISymbolPropertyViewModel>
            {
                new SymbolPropertyViewModel("Digits", symbol.DigitsInfo?.Digits.ToString()),
                new SymbolPropertyViewModel("Pip position", symbol.DigitsInfo?.PipPosition.ToString()),
                new SymbolPropertyViewModel("Lot size", symbol.LotSize.ToString("#,0.##")),
                new SymbolPropertyViewModel("Min volume", symbol.LotsConstraints?.Min.ToString("0.##")),
                new SymbolPropertyViewModel("Max volume", symbol.LotsConstraints?.Max.ToString("#,0.##")),
                new SymbolPropertyViewModel("Volume step", symbol.LotsConstraints?.Step.ToString("0.##")),
                new SymbolPropertyViewModel("Swap long", symbol.SwapLong.ToString("0.##")),
                new SymbolPropertyViewModel("Swap short", symbol.SwapShort.ToString("0.##")),
                new SymbolPropertyViewModel("Commission", symbol.BaseCommission.ToString("0.##")),
            };
            // The 3-day swap row is added only when the symbol has that setting.
            if (symbol.Swap3DaysRollover != null)
                rows.Add(new SymbolPropertyViewModel("3-day swaps", symbol.Swap3DaysRollover.ToString()));
            PropertiesBlock = rows;
            InvertedRate = new InvertedRateViewModel(symbol);
            // Visibility is re-evaluated on changes of the inverted bid only.
            InvertedRate.Bid.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(IsInvertedRateVisible));
        }

        public string SymbolDescription { get; }

        public IReadOnlyList<ISymbolPropertyViewModel> PropertiesBlock { get; }

        /// <summary>Shown while the symbol has prices to invert.</summary>
        public bool IsInvertedRateVisible => InvertedRate.Bid.Value != "-" && InvertedRate.Ask.Value != "-";

        public InvertedRateViewModel InvertedRate { get; }
    }

    /// <summary>
    /// The symbol's price the other way round (quote currency in base currency): its bid is one
    /// over the ask and its ask one over the bid, so they move against the symbol's own trend.
    /// </summary>
    public sealed class InvertedRateViewModel : IDisposable
    {
        private readonly ISymbol _symbol;

        public InvertedRateViewModel(ISymbol symbol)
        {
            _symbol = symbol;
            _symbol.QuotesChanged += OnQuotesChanged;
            // Fills all four values right away, so they are set before the first quote change; the
            // handler ignores its quote type argument.
            OnQuotesChanged(default);
        }

        public ValueViewModel<string> Bid { get; } = new ValueViewModel<string>();

        public ValueViewModel<string> Ask { get; } = new ValueViewModel<string>();

        public ValueViewModel<TrendDirection> BidTrendDirection { get; } = new ValueViewModel<TrendDirection>();

        public ValueViewModel<TrendDirection> AskTrendDirection { get; } = new ValueViewModel<TrendDirection>();

        /// <summary>
        /// Returns a dash for a missing or zero quote. Otherwise it rounds 1/price to the digits
        /// and prints it with a dot separator in any culture: 1.25000 with 5 digits gives
        /// "0.80000".
        /// </summary>
        public static string Invert(Quote? quote, int digits) =>
            quote is { } q && q.Value != 0 ? Math.Round(1 / q.Value, digits).ToString("F" + digits, System.Globalization.CultureInfo.InvariantCulture) : "-";

        /// <summary>
        /// Inverting moves the price's first figure by twice its integer places less one, so a price of 10 or more is shown with that
        /// many more digits than the symbol's: 2000.00 inverted reads 0.00050000, 1.08000 reads 0.92593.
        /// </summary>
        public static int InvertedDigits(int digits, Quote? price) =>
            price is { } q && q.Value >= 10 ? digits + 2 * (int) Math.Floor(Math.Log10((double) q.Value)) : digits;

        private void OnQuotesChanged(QuoteType type)
        {
            // Digits come from the bid alone and serve both sides, and a symbol without DigitsInfo
            // counts as 5 digits. For 150.000 with 3 digits, log10 is about 2.18 and its floor 2,
            // giving 3 + 4 = 7 digits, so 1/150 reads 0.0066667.
            var digits = InvertedDigits(_symbol.DigitsInfo?.Digits ?? 5, _symbol.Bid);
            // Sides swap: the inverted bid is one over the ask, so the bid and ask trends are
            // swapped as well.
            Bid.Value = Invert(_symbol.Ask, digits);
            Ask.Value = Invert(_symbol.Bid, digits);
            BidTrendDirection.Value = Opposite(_symbol.AskDirection);
            AskTrendDirection.Value = Opposite(_symbol.BidDirection);
        }

        /// <summary>
        /// Up and down trade places; any other direction passes through unchanged.
        /// </summary>
        private static TrendDirection Opposite(TrendDirection direction) =>
            direction == TrendDirection.Up ? TrendDirection.Down : direction == TrendDirection.Down ? TrendDirection.Up : direction;

        public void Dispose() => _symbol.QuotesChanged -= OnQuotesChanged;
    }

    /// <summary>The symbol's weekly sessions and coming holidays.</summary>
    public interface ISymbolOverviewMarketHoursCardViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<ISymbolTradingIntervalViewModel> TradeSessions { get; }

        IReadOnlyList<ISymbolHolidayViewModel> Holidays { get; }

        bool HasHolidays { get; }

        ISymbolFuturesSettingsValueViewModel ExpirationDate { get; }

        ISymbolFuturesSettingsValueViewModel LastTradeDate { get; }
    }

    public sealed class SymbolOverviewMarketHoursCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewMarketHoursCardViewModel
    {
        public SymbolOverviewMarketHoursCardViewModel(ISymbol symbol, IUserTimeOffsetService userTime, DateTime utcNow)
        {
            // A symbol with no schedule zone is read in UTC. TimeZoneInfo.ConvertTimeFromUtc
            // throws for a utcNow of kind Local, so callers pass a UTC or unspecified time.
            var zone = symbol.ScheduleTimeZone ?? TimeZoneInfo.Utc;
            var local = TimeZoneInfo.ConvertTimeFromUtc(utcNow, zone);
            // Seconds since Sunday 00:00 in the schedule zone, because DayOfWeek counts Sunday as
            // 0: Tuesday 10:00 gives 2 × 86400 + 36000 = 208800.
            var nowInWeek = (int)(local - local.Date.AddDays(-(int)local.DayOfWeek)).TotalSeconds;
            TradeSessions = (symbol.TradingIntervals ?? Enumerable.Empty<ISymbolTradingInterval>())
                .Select(i => (ISymbolTradingIntervalViewModel)new SymbolTradingIntervalViewModel(i, nowInWeek)).ToList();
            // Without a time offset service, times stay in UTC.
            Func<DateTime, DateTime> toUser = utc => userTime?.UtcToUserTime(utc) ?? utc;
            // Holidays that ended before now are dropped, while one still running is kept; the
            // rest are sorted by start.
            Holidays = (symbol.Holidays ?? Array.Empty<ISymbolHoliday>()).Where(h => h.EndTime.DateTimeInUtc >= utcNow)
                .OrderBy(h => h.StartTime.DateTimeInUtc).Select(h => (ISymbolHolidayViewModel)new SymbolHolidayViewModel(h, toUser, utcNow)).ToList();
            // Only when the settings are a SymbolFuturesSettings are the two dates filled;
            // otherwise both stay null.
            if (symbol.FuturesSettings is Common.Domain.Symbols.SymbolFuturesSettings futures)
            {
                // The expiration is stored as minutes since the Unix epoch in UTC, so 1440 is one
                // day after the epoch, before conversion to user time.
                var expiration = toUser(DateTime.UnixEpoch.AddMinutes(futures.ExpirationDateTimeMinutesUtc));
                ExpirationDate = new SymbolFuturesSettingsValueViewModel("Expiration date", expiration);
                LastTradeDate = new SymbolFuturesSettingsValueViewModel("Last trade date", expiration);
            }
        }

        public IReadOnlyList<ISymbolTradingIntervalViewModel> TradeSessions { get; }

        public IReadOnlyList<ISymbolHolidayViewModel> Holidays { get; }

        public bool HasHolidays => Holidays.Count > 0;

        public ISymbolFuturesSettingsValueViewModel ExpirationDate { get; }

        public ISymbolFuturesSettingsValueViewModel LastTradeDate { get; }
    }

    /// <summary>The symbol's leverage, or its dynamic leverage tiers.</summary>
    public interface ISymbolOverviewLeverageCardViewModel : INotifyPropertyChanged
    {
        string Leverage { get; }

        IReadOnlyList<ISymbolDynamicLeverageTierViewModel> Tiers { get; }
    }

    public sealed class SymbolOverviewLeverageCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewLeverageCardViewModel
    {
        public SymbolOverviewLeverageCardViewModel(ISymbol symbol, IDynamicLeverageRepository repository)
        {
            if (repository != null)
                repository.GetLeverageBySymbolModelAsync(symbol).Completed += result =>
                {
                    // A failed request leaves Tiers empty and Leverage null.
                    if (!result.Succeed)
                        return;
                    // A missing tier list becomes an empty one, so bindings never see null after a
                    // successful answer.
                    Tiers = result.DynamicLeverage?.Tiers?.Select(t => (ISymbolDynamicLeverageTierViewModel)new SymbolDynamicLeverageTierViewModel(t)).ToList()
                            ?? new List<ISymbolDynamicLeverageTierViewModel>();
                    // With dynamic leverage the single figure is hidden in favour of the tiers;
                    // otherwise 500 shows as "1:500" and 33.333 as "1:33.33".
                    Leverage = result.IsDynamicLeverageSupported ? null : "1:" + result.Leverage.ToString("0.##");
                    RaisePropertyChanged(nameof(Tiers));
                    RaisePropertyChanged(nameof(Leverage));
                };
        }

        public string Leverage { get; private set; }

        public IReadOnlyList<ISymbolDynamicLeverageTierViewModel> Tiers { get; private set; } = new List<ISymbolDynamicLeverageTierViewModel>();
    }
}
