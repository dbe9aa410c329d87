/*
 * Holds one tradable symbol: its settings, set at construction and replaced as a whole by Update,
 * and its live quotes, which a writer sets through the update methods. Spread and readiness are
 * never derived automatically. RecalculateSpread and UpdateIsReady must run after the prices
 * change, and RaiseQuotesChangedEvent then reports the change to listener objects and to
 * QuotesChanged. Update copies every setting from another symbol into this same object, so
 * references held elsewhere stay valid, and reports guaranteed stop-loss changes through their own
 * events. SetQuotesUnsubscribed drops bid, ask and spread and makes the symbol not ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Listeners;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Symbols.Trend;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// The live symbol: its trading settings from the server and its current quotes from the feed (written
    /// through IWritableSymbol). Ready once both bid and ask arrived. Main thread only.
    /// </summary>
    public class Symbol : ReadyStatusProviderBase, IWritableSymbol
    {
        /// <summary>
        /// Listener objects notified by RaiseQuotesChangedEvent; Dispose clears them.
        /// </summary>
        private readonly Event<IQuotesChangedListener> _quotesChangedEvent = new Event<IQuotesChangedListener>();
        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();
        /// <summary>
        /// Null when the server gave no lots constraints; LotsConstraints then derives them from
        /// the volume constraints.
        /// </summary>
        private ISizeConstraints _lotsConstraints;
        /// <summary>
        /// Both directions start with no trend and return to it when quotes are unsubscribed.
        /// </summary>
        private TrendDirection _askDirection = TrendDirection.NoTrend;
        private TrendDirection _bidDirection = TrendDirection.NoTrend;

        public Symbol(long id, string name, IAssetClass assetClass, ISymbolCategory category, IVolumeConstraints volumeConstraints,
            ISizeConstraints stakeConstraints, DigitsInfo digitsInfo, IEnumerable<ISymbolTradingInterval> tradingIntervals, IAsset baseAsset,
            IAsset quoteAsset, bool isEnabled, string description, decimal sortingNumber, string measurementUnits, SymbolSwap swap,
            decimal baseCommission, decimal lotSize, CommissionType commissionType, decimal minCommission, string minCommissionAssetName,
            MinCommissionType minCommissionType, bool isInPopularMarkets, bool isShortSellingEnabled, string tags, string internalAlias,
            DateTime utcLastUpdateTime, bool isGuaranteedStopLossAllowed, decimal administrativeCharge, GracePeriod gracePeriod,
            TimeZoneInfo scheduleTimeZone, long? leverageId, TradingMode tradingMode, bool isTradingEnabled, decimal minTakeProfitDistance,
            decimal minStopLossDistance, decimal minGuaranteedStopLossDistance, decimal guaranteedCharge, SymbolDistanceType distanceType,
            long guaranteedStopLossScheduleId, SwapCalculationType swapCalculationType, ISizeConstraints lotsConstraints,
            string tradingCentralAlias, string autochartistAlias, bool isArchived, decimal pnlConversionFeeRate,
            SymbolFuturesSettingsBase futuresSettings, ISymbolHoliday[] holidays, string bbspAlias)
        {
            Id = id;
            Name = name;
            AssetClass = assetClass;
            Category = category;
            VolumeConstraints = volumeConstraints;
            StakeConstraints = stakeConstraints;
            DigitsInfo = digitsInfo;
            // Copied to an array, so later changes to the passed sequence do not reach the symbol.
            TradingIntervals = tradingIntervals.ToArray();
            BaseAsset = baseAsset;
            QuoteAsset = quoteAsset;
            IsEnabled = isEnabled;
            Description = description;
            SortingNumber = sortingNumber;
            MeasurementUnits = measurementUnits;
            // The swap settings are flattened into four properties.
            SwapLong = swap.Long;
            SwapShort = swap.Short;
            Swap3DaysRollover = swap.ThreeDaysRollover;
            RolloverCommission3Days = swap.RolloverCommission3Days;
            BaseCommission = baseCommission;
            LotSize = lotSize;
            CommissionType = commissionType;
            MinCommission = minCommission;
            MinCommissionAssetName = minCommissionAssetName;
            MinCommissionType = minCommissionType;
            IsInPopularMarkets = isInPopularMarkets;
            IsShortSellingEnabled = isShortSellingEnabled;
            Tags = tags;
            InternalAlias = internalAlias;
            UtcLastUpdateTime = utcLastUpdateTime;
            IsGuaranteedStopLossAllowed = isGuaranteedStopLossAllowed;
            AdministrativeCharge = administrativeCharge;
            GracePeriod = gracePeriod;
            ScheduleTimeZone = scheduleTimeZone;
            LeverageId = leverageId;
            TradingMode = tradingMode;
            IsTradingEnabled = isTradingEnabled;
            MinTakeProfitDistance = minTakeProfitDistance;
            MinStopLossDistance = minStopLossDistance;
            MinGuaranteedStopLossDistance = minGuaranteedStopLossDistance;
            GuaranteedCharge = guaranteedCharge;
            DistanceType = distanceType;
            GuaranteedStopLossScheduleId = guaranteedStopLossScheduleId;
            SwapCalculationType = swapCalculationType;
            _lotsConstraints = lotsConstraints;
            TradingCentralAlias = tradingCentralAlias;
            AutochartistAlias = autochartistAlias;
            IsArchived = isArchived;
            PnlConversionFeeRate = pnlConversionFeeRate;
            FuturesSettings = futuresSettings;
            Holidays = holidays;
            BbspAlias = bbspAlias;
            // Built from the name alone; Update replaces it with the new symbol's.
            PersistenceId = new SymbolPersistenceId(name, null);
        }

        public long Id { get; private set; }
        public string Name { get; private set; }
        public SymbolPersistenceId PersistenceId { get; private set; }
        public IAssetClass AssetClass { get; private set; }
        public ISymbolCategory Category { get; private set; }
        public IVolumeConstraints VolumeConstraints { get; private set; }
        public ISizeConstraints StakeConstraints { get; private set; }
        /// <summary>
        /// Creates a new object on each read, mirroring the volume constraints' min, max and step.
        /// LotsConstraints below divides the same values by LotSize: min 1000, max 100000 and step
        /// 1000 with a lot size of 100000 give 0.01, 1 and 0.01. A zero lot size falls back to
        /// these units.
        /// </summary>
        public ISizeConstraints UnitsConstraints => new SizeConstraints(VolumeConstraints.Min, VolumeConstraints.Max, VolumeConstraints.Step);

        /// <summary>The units' constraints in lots, unless the server gave lots' own.</summary>
        public ISizeConstraints LotsConstraints => _lotsConstraints ?? (LotSize == 0 ? UnitsConstraints
            : new SizeConstraints(VolumeConstraints.Min / LotSize, VolumeConstraints.Max / LotSize, VolumeConstraints.Step / LotSize));

        public DigitsInfo DigitsInfo { get; private set; }
        public IEnumerable<ISymbolTradingInterval> TradingIntervals { get; private set; }
        public IAsset BaseAsset { get; private set; }
        public IAsset QuoteAsset { get; private set; }
        public bool IsEnabled { get; private set; }
        public string Description { get; private set; }
        public decimal SortingNumber { get; private set; }
        public string SortingName => Name;
        public string MeasurementUnits { get; private set; }
        public decimal SwapLong { get; private set; }
        public decimal SwapShort { get; private set; }
        public DayOfWeek? Swap3DaysRollover { get; private set; }
        public DayOfWeek? RolloverCommission3Days { get; private set; }
        public decimal BaseCommission { get; private set; }
        public decimal LotSize { get; private set; }
        public CommissionType CommissionType { get; private set; }
        public decimal MinCommission { get; private set; }
        public string MinCommissionAssetName { get; private set; }
        public MinCommissionType MinCommissionType { get; private set; }
        public bool IsInPopularMarkets { get; private set; }
        public bool IsShortSellingEnabled { get; private set; }
        public string Tags { get; private set; }
        public string InternalAlias { get; private set; }
        public DateTime UtcLastUpdateTime { get; private set; }
        public bool IsGuaranteedStopLossAllowed { get; private set; }
        public decimal AdministrativeCharge { get; private set; }
        public GracePeriod GracePeriod { get; private set; }
        public TimeZoneInfo ScheduleTimeZone { get; private set; }
        public long? LeverageId { get; private set; }
        public TradingMode TradingMode { get; private set; }
        public bool IsTradingEnabled { get; private set; }
        public decimal MinTakeProfitDistance { get; private set; }
        public decimal MinStopLossDistance { get; private set; }
        public decimal MinGuaranteedStopLossDistance { get; private set; }
        public decimal GuaranteedCharge { get; private set; }
        public SymbolDistanceType DistanceType { get; private set; }
        public long GuaranteedStopLossScheduleId { get; private set; }
        public SwapCalculationType SwapCalculationType { get; private set; }
        public string TradingCentralAlias { get; private set; }
        public string AutochartistAlias { get; private set; }
        public string BbspAlias { get; private set; }
        public bool IsArchived { get; private set; }
        public decimal PnlConversionFeeRate { get; private set; }
        public SymbolFuturesSettingsBase FuturesSettings { get; private set; }
        public ISymbolHoliday[] Holidays { get; private set; }

        /// <summary>Open the whole week: one interval from the week's first to its last second.</summary>
        public bool MarketIsAlwaysOpen => TradingIntervals.Any(i => i.StartSecond <= 0 && i.EndSecond >= 7 * 24 * 3600 - 1);

        /// <summary>Quotes flow unless the symbol is archived and closed for viewing.</summary>
        public bool SubscribeForQuotes => !IsArchived || IsEnabled;

        /// <summary>
        /// Null until the feed delivers a value. Bid, ask and spread return to null on unsubscribe,
        /// while open, high and low keep their last values.
        /// </summary>
        public Quote? Bid { get; private set; }
        public Quote? Ask { get; private set; }
        public decimal? Open { get; private set; }
        public Quote? High { get; private set; }
        public Quote? Low { get; private set; }
        /// <summary>
        /// Ask minus bid, set only by RecalculateSpread.
        /// </summary>
        public decimal? Spread { get; private set; }
        public bool IsBidReceived => Bid.HasValue;
        public bool IsAskReceived => Ask.HasValue;

        public TrendDirection AskDirection
        {
            get => _askDirection;
            private set
            {
                // AskDirectionChanged is raised only on an actual change, so repeating the same
                // trend is silent.
                if (_askDirection == value)
                    return;
                _askDirection = value;
                AskDirectionChanged.Raise();
            }
        }

        public TrendDirection BidDirection
        {
            get => _bidDirection;
            private set
            {
                // Same rule as the ask side: only a real change raises BidDirectionChanged.
                if (_bidDirection == value)
                    return;
                _bidDirection = value;
                BidDirectionChanged.Raise();
            }
        }

        public IEvent<IQuotesChangedListener> QuotesChangedEvent => _quotesChangedEvent;
        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        public event Action<QuoteType> QuotesChanged;
        public event Action AskDirectionChanged;
        public event Action BidDirectionChanged;
        public event Action MinGuaranteedStopLossDistanceChanged;
        public event Action GuaranteedStopLossScheduleIdChanged;
        public event Action IsGuaranteedStopLossAllowedChanged;
        public event Action Updated;

        /// <summary>
        /// Stores the price and the trend only; spread, readiness and the quote events are left to
        /// later calls.
        /// </summary>
        public void UpdateAsk(Quote newValue, TrendDirection trendDirection)
        {
            Ask = newValue;
            AskDirection = trendDirection;
        }

        public void UpdateBid(Quote newValue, TrendDirection trendDirection)
        {
            Bid = newValue;
            BidDirection = trendDirection;
        }

        /// <summary>
        /// Open stays a plain decimal, while high and low are wrapped in a Quote with the symbol's
        /// current digits.
        /// </summary>
        public void UpdateOpen(decimal newValue) => Open = newValue;

        public void UpdateHigh(decimal newValue) => High = new Quote(DigitsInfo, newValue);

        public void UpdateLow(decimal newValue) => Low = new Quote(DigitsInfo, newValue);

        /// <summary>
        /// Null unless both sides are known. For example, ask 1.1002 and bid 1.1000 give 0.0002.
        /// </summary>
        public void RecalculateSpread() => Spread = Bid.HasValue && Ask.HasValue ? Ask.Value.Value - Bid.Value.Value : (decimal?) null;

        /// <summary>
        /// Ready only when both bid and ask have been received, so a symbol with only a bid stays
        /// not ready.
        /// </summary>
        public void UpdateIsReady() => IsReady = IsBidReceived && IsAskReceived;

        public void RaiseQuotesChangedEvent(IQuoteChangedFlags quoteChangedFlags)
        {
            // Listener objects are told first, then QuotesChanged receives the flags as a
            // QuoteType.
            _quotesChangedEvent.ForEachListener(l => l.OnQuotesChanged(this, quoteChangedFlags));
            QuotesChanged.Raise(quoteChangedFlags.ToQuoteType());
        }

        /// <summary>No quotes flow any more: the symbol is not ready until they come again.</summary>
        public void SetQuotesUnsubscribed()
        {
            // Open, high and low are kept, and no quote event is raised here.
            Bid = null;
            Ask = null;
            Spread = null;
            // Goes through the setters, so the direction events fire if a trend was showing.
            AskDirection = TrendDirection.NoTrend;
            BidDirection = TrendDirection.NoTrend;
            IsReady = false;
        }

        public void Update(ISymbol newSymbol)
        {
            // Compared before anything is overwritten, because afterwards the old and new values
            // would be equal.
            var gslDistanceChanged = MinGuaranteedStopLossDistance != newSymbol.MinGuaranteedStopLossDistance;
            var gslScheduleChanged = GuaranteedStopLossScheduleId != newSymbol.GuaranteedStopLossScheduleId;
            var gslAllowedChanged = IsGuaranteedStopLossAllowed != newSymbol.IsGuaranteedStopLossAllowed;
            // Id and name are copied too, so this object takes on whatever identity newSymbol has.
            Id = newSymbol.Id;
            Name = newSymbol.Name;
            PersistenceId = newSymbol.PersistenceId;
            AssetClass = newSymbol.AssetClass;
            Category = newSymbol.Category;
            VolumeConstraints = newSymbol.VolumeConstraints;
            StakeConstraints = newSymbol.StakeConstraints;
            // From another Symbol the raw field is copied, so a null keeps deriving lots from the
            // new volume constraints and lot size. From any other ISymbol the computed value is
            // copied and stays fixed.
            _lotsConstraints = newSymbol is Symbol symbol ? symbol._lotsConstraints : newSymbol.LotsConstraints;
            DigitsInfo = newSymbol.DigitsInfo;
            // Copied to an array, as in the constructor.
            TradingIntervals = newSymbol.TradingIntervals.ToArray();
            BaseAsset = newSymbol.BaseAsset;
            QuoteAsset = newSymbol.QuoteAsset;
            IsEnabled = newSymbol.IsEnabled;
            Description = newSymbol.Description;
            SortingNumber = newSymbol.SortingNumber;
            MeasurementUnits = newSymbol.MeasurementUnits;
            SwapLong = newSymbol.SwapLong;
            SwapShort = newSymbol.SwapShort;
            Swap3DaysRollover = newSymbol.Swap3DaysRollover;
            RolloverCommission3Days = newSymbol.RolloverCommission3Days;
            BaseCommission = newSymbol.BaseCommission;
            LotSize = newSymbol.LotSize;
            CommissionType = newSymbol.CommissionType;
            MinCommission = newSymbol.MinCommission;
            MinCommissionAssetName = newSymbol.MinCommissionAssetName;
            MinCommissionType = newSymbol.MinCommissionType;
            IsInPopularMarkets = newSymbol.IsInPopularMarkets;
            IsShortSellingEnabled = newSymbol.IsShortSellingEnabled;
            Tags = newSymbol.Tags;
            InternalAlias = newSymbol.InternalAlias;
            UtcLastUpdateTime = newSymbol.UtcLastUpdateTime;
            IsGuaranteedStopLossAllowed = newSymbol.IsGuaranteedStopLossAllowed;
            AdministrativeCharge = newSymbol.AdministrativeCharge;
            GracePeriod = newSymbol.GracePeriod;
            ScheduleTimeZone = newSymbol.ScheduleTimeZone;
            LeverageId = newSymbol.LeverageId;
            TradingMode = newSymbol.TradingMode;
            IsTradingEnabled = newSymbol.IsTradingEnabled;
            MinTakeProfitDistance = newSymbol.MinTakeProfitDistance;
            MinStopLossDistance = newSymbol.MinStopLossDistance;
            MinGuaranteedStopLossDistance = newSymbol.MinGuaranteedStopLossDistance;
            GuaranteedCharge = newSymbol.GuaranteedCharge;
            DistanceType = newSymbol.DistanceType;
            GuaranteedStopLossScheduleId = newSymbol.GuaranteedStopLossScheduleId;
            SwapCalculationType = newSymbol.SwapCalculationType;
            TradingCentralAlias = newSymbol.TradingCentralAlias;
            AutochartistAlias = newSymbol.AutochartistAlias;
            BbspAlias = newSymbol.BbspAlias;
            IsArchived = newSymbol.IsArchived;
            PnlConversionFeeRate = newSymbol.PnlConversionFeeRate;
            FuturesSettings = newSymbol.FuturesSettings;
            Holidays = newSymbol.Holidays;

            // The specific guaranteed stop-loss events fire first, then the general Updated event,
            // then the listener objects.
            if (gslDistanceChanged)
                MinGuaranteedStopLossDistanceChanged.Raise();
            if (gslScheduleChanged)
                GuaranteedStopLossScheduleIdChanged.Raise();
            if (gslAllowedChanged)
                IsGuaranteedStopLossAllowedChanged.Raise();
            Updated.Raise();
            _updatedEvent.ForEachListener(l => l.OnUpdated());
        }

        public void Dispose()
        {
            // Only the listener objects are dropped; handlers attached to the C# events stay
            // attached.
            _quotesChangedEvent.ClearListeners();
            _updatedEvent.ClearListeners();
        }
    }
}
