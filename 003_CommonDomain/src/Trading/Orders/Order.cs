/*
 * Client-side model of an order that keeps its prices, size, protection and status and derives a
 * pip distance from the symbol's live quotes. The constructor turns raw volumes or a stake into
 * Size values and records whether protection came as prices or pips. It then calls
 * RecalculateValues to set Distance. UpdateFrom copies a newer snapshot over this one,
 * recalculates only when the entry price or stop trigger method changed, and then raises Updated.
 * RecalculateValues raises Recalculated only when Distance actually changes. The TradeSide
 * accessors and the EntryPrice setter assert the main thread, so construction and updates must run
 * there.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Instrumentation;
using Common.Domain.Legacy;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Protection;
using Common.Domain.Traders;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using LocalizedStrings = Mobile.LocalizedStrings;

namespace Common.Domain.Trading.Orders
{
    public class Order : IOrder, IDomainObjectWithId, IHasUtcLastUpdateTime
    {
        /// <summary>
        /// Used only by RecalculateValues to turn the gap between the spot quote and the entry
        /// price into pips.
        /// </summary>
        private readonly IPipsCalculationService _pipsCalculationService;
        private decimal _entryPrice;
        /// <summary>
        /// Explicit stop-loss price; when it is null, StopLoss derives a price from StopLossInPips.
        /// </summary>
        private decimal? _stopLoss;
        private decimal? _takeProfit;
        /// <summary>
        /// Backing field, so that both reads and writes of TradeSide can assert the main thread.
        /// </summary>
        private TradeSide _tradeSide;

        /// <summary>
        /// Symbol must be non-null, because its LotSize and DigitsInfo are read. The trader is read
        /// only when executedVolume is given.
        /// </summary>
        public Order(
            IPipsCalculationService pipsCalculationService,
            long orderId,
            ITradingAccountInfo trader,
            ISymbol symbol,
            decimal? executedVolume,
            decimal submittedVolume,
            decimal? submittedStake,
            DateTime openDateTime,
            decimal entryPrice,
            decimal? executionPrice,
            decimal? takeProfit,
            decimal? stopLoss,
            decimal? takeProfitInPips,
            decimal? stopLossInPips,
            TradeCommand tradeCommand,
            TradeSide tradeSide,
            OrderType pendingOrderType,
            DateTime? expireDate,
            string label,
            OrderStatus orderStatus,
            DateTime utcLastUpdateTime,
            DateTime? closeTime,
            string comment,
            decimal? slippageInPips,
            OrderTimeInForce timeInForce,
            bool isClosingOrder,
            bool isStopLossTrailing,
            OrderTriggerMethod? stopTriggerMethod,
            OrderTriggerMethod? stopLossTriggerMethod,
            bool isGuaranteedStopLoss)
        {
            _pipsCalculationService = pipsCalculationService;
            OrderType = pendingOrderType;
            TradeCommand = tradeCommand;
            TradeSide = tradeSide;
            Id = orderId;
            Symbol = symbol;
            OpenTime = openDateTime;
            EntryPrice = entryPrice;
            ExecutionPrice = executionPrice;
            // Protection prices go to the backing fields, so the public StopLoss and TakeProfit
            // getters can fall back to pips when these are null.
            _takeProfit = takeProfit;
            _stopLoss = stopLoss;
            StopLossInPips = stopLossInPips;
            TakeProfitInPips = takeProfitInPips;
            ExpireDate = expireDate;
            Label = label;
            Status = orderStatus;
            UtcLastUpdateTime = utcLastUpdateTime;
            Comment = comment;
            CloseTime = closeTime;
            SlippageInPips = slippageInPips;
            TimeInForce = timeInForce;
            IsClosingOrder = isClosingOrder;
            IsStopLossTrailing = isStopLossTrailing;
            StopTriggerMethod = stopTriggerMethod;
            StopLossTriggerMethod = stopLossTriggerMethod;
            // A stake takes precedence over the volume. With a stake of 10, the size comes from
            // Size.FromStake(10) and submittedVolume is ignored; otherwise the volume is converted
            // with the symbol's LotSize.
            SubmittedSize = submittedStake.HasValue
                ? Size.FromStake(submittedStake.Value)
                : Size.FromVolume(submittedVolume, symbol.LotSize);
            // No executed volume leaves ExecutedSize null. On a spread-betting account, the
            // executed size is the whole submitted size, and the executed volume figure is not
            // used.
            ExecutedSize = executedVolume == null
                ? null
                : trader.TraderAccountType == AccountType.SpreadBetting
                    ? SubmittedSize
                    : Size.FromVolume(executedVolume.Value, symbol.LotSize);

            // Reads the constructor arguments, not the properties, so the mode reflects only what
            // was given explicitly.
            SetupProtectionPriceMode(stopLoss, takeProfit, stopLossInPips, takeProfitInPips);

            IsGuaranteedStopLoss = isGuaranteedStopLoss;
            // Must come last: it reads Symbol, OrderType, Status, TradeSide, EntryPrice and
            // StopTriggerMethod, which are all set above.
            RecalculateValues();
        }

        /// <summary>
        /// Raised at the end of every UpdateFrom, whether or not any value differed.
        /// </summary>
        public event Action Updated;

        /// <summary>
        /// Raised only when RecalculateValues changes Distance.
        /// </summary>
        public event Action Recalculated;

        public long Id { get; }

        public ISymbol Symbol { get; }

        /// <summary>
        /// Remaining unfilled size: 5 lots submitted with 2 executed leaves 3, and with nothing
        /// executed it is the full submitted size.
        /// </summary>
        public Size CurrentSize =>
            ExecutedSize == null
                ? SubmittedSize
                : SubmittedSize - ExecutedSize;

        public  OrderTriggerMethod? StopTriggerMethod { get; private set; }
        public  OrderTriggerMethod? StopLossTriggerMethod { get; private set; }
        public bool IsGuaranteedStopLoss { get; private set; }

        public Size ExecutedSize { get; private set; }
        public Size SubmittedSize { get; private set; }

        public string SymbolName => Symbol.Name;

        public DateTime OpenTime { get; }
        public DateTime UtcLastUpdateTime { get; private set; }

        public OrderType OrderType { get; }

        public TradeSide TradeSide
        {
            get
            {
                // Reads assert as well, so a pip-derived StopLoss or TakeProfit and
                // RecalculateValues may only run on the main thread.
                ThreadAssert.IsMain();
                return _tradeSide;
            }
            private set
            {
                ThreadAssert.IsMain();
                _tradeSide = value;
            }
        }

        public string Comment { get; }

        public decimal EntryPrice
        {
            get
            {
                // Unlike TradeSide, reading the entry price has no thread assertion; only the
                // setter checks.
                return _entryPrice;
            }
            private set
            {
                ThreadAssert.IsMain();
                _entryPrice = value;
            }
        }

        public decimal? ExecutionPrice { get; private set; }

        public decimal? StopLoss
        {
            get
            {
                // An explicit price wins; otherwise a price is derived from the entry price and
                // the pip distance.
                if (_stopLoss.HasValue)
                {
                    return _stopLoss;
                }

                if (StopLossInPips != null)
                {
                    var stopLossInPips = StopLossInPips.Value;
                    // A buy with 20 stop-loss pips gets a price 20 pips below the entry, a sell 20
                    // pips above; any side other than Sell is treated as a buy here.
                    var pipsAddition = TradeSide == TradeSide.Sell ? stopLossInPips : -stopLossInPips;
                    return EntryPrice
                        .ToQuote(Symbol.DigitsInfo)
                        .AddPips(pipsAddition)
                        .Value;
                }

                // With neither a price nor pips, the order has no stop loss.
                return null;
            }
        }

        public decimal? TakeProfit
        {
            get
            {
                if (_takeProfit.HasValue)
                {
                    return _takeProfit;
                }

                if (TakeProfitInPips != null)
                {
                    var takeProfitInPips = TakeProfitInPips.Value;
                    // Mirror of StopLoss: the target lies above the entry for a buy and below for
                    // any other side.
                    var pipsAddition = TradeSide == TradeSide.Buy ? takeProfitInPips : -takeProfitInPips;
                    return EntryPrice
                        .ToQuote(Symbol.DigitsInfo)
                        .AddPips(pipsAddition)
                        .Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gives the localized label for the order's command. Only the eight commands listed have
        /// one, and any other TradeCommand value throws ArgumentOutOfRangeException.
        /// </summary>
        public string TypeString
        {
            get
            {
                switch (TradeCommand)
                {
                    case TradeCommand.BuyLimit:
                        return LocalizedStrings.MobileStrings.BuyLimit;
                    case TradeCommand.BuyStop:
                        return LocalizedStrings.MobileStrings.BuyStop;
                    case TradeCommand.SellLimit:
                        return LocalizedStrings.MobileStrings.SellLimit;
                    case TradeCommand.SellStop:
                        return LocalizedStrings.MobileStrings.SellStop;
                    case TradeCommand.BuyStopLimit:
                        return LocalizedStrings.MobileStrings.TradeWatch_TradeCommandBuyStopLimit;
                    case TradeCommand.SellStopLimit:
                        return LocalizedStrings.MobileStrings.TradeWatch_TradeCommandSellStopLimit;
                    case TradeCommand.BuyMarketOnOpen:
                        return LocalizedStrings.MobileStrings.BuyMarketOnOpen;
                    case TradeCommand.SellMarketOnOpen:
                        return LocalizedStrings.MobileStrings.SellMarketOnOpen;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(TradeCommand), TradeCommand, null);
                }
            }
        }

        public DateTime? CloseTime { get; private set; }
        public DateTime? ExpireDate { get; private set; }
        public decimal? StopLossInPips { get; private set; }
        public decimal? TakeProfitInPips { get; private set; }
        public bool IsStopLossTrailing { get; private set; }
        /// <summary>
        /// The only publicly settable member; UpdateFrom overwrites it as well.
        /// </summary>
        public long? PositionId { get; set; }

        public bool IsClosingOrder { get; private set; }
        public OrderTimeInForce TimeInForce { get; private set; }

        public decimal? SlippageInPips { get; private set; }

        /// <summary>
        /// Absolute pips between the spot quote and the entry price. It is null when the order is
        /// not pending or no quote is available, and only RecalculateValues sets it.
        /// </summary>
        public decimal? Distance { get; private set; }

        public TradeCommand TradeCommand { get; }
        public string Label { get; private set; }

        public OrderStatus Status { get; private set; }

        /// <summary>
        /// Whether the order is pending depends on the order type together with the current status.
        /// </summary>
        public bool IsPending => OrderType.IsPending(Status);

        /// <summary>
        /// Price when any protection price was given at construction, Pips when only pip distances
        /// were given, and null when neither was; UpdateFrom copies it from the other order.
        /// </summary>
        public ProtectionMode? ProtectionPriceMode { get; private set; }

        public void UpdateFrom(IOrder other)
        {
            // Compared before the copy below overwrites EntryPrice.
            var isEntryPriceChanged = EntryPrice != other.EntryPrice;

            // Only an entry price change or a stop trigger method change triggers
            // RecalculateValues below.
            var isThereSystemChanges = isEntryPriceChanged ||
                                       StopTriggerMethod != other.StopTriggerMethod;

            ExpireDate = other.ExpireDate;

            EntryPrice = other.EntryPrice;
            ExecutionPrice = other.ExecutionPrice;
            // The other order's TakeProfit and StopLoss getters may return prices derived from
            // pips, so the backing fields can end up holding those derived prices alongside the
            // pip values.
            _takeProfit = other.TakeProfit;
            TakeProfitInPips = other.TakeProfitInPips;
            _stopLoss = other.StopLoss;
            StopLossInPips = other.StopLossInPips;
            Status = other.Status;
            SubmittedSize = other.SubmittedSize;
            ExecutedSize = other.ExecutedSize;
            UtcLastUpdateTime = other.UtcLastUpdateTime;
            SlippageInPips = other.SlippageInPips;
            TimeInForce = other.TimeInForce;
            Label = other.Label;
            PositionId = other.PositionId;
            CloseTime = other.CloseTime;
            IsStopLossTrailing = other.IsStopLossTrailing;
            StopTriggerMethod = other.StopTriggerMethod;
            StopLossTriggerMethod = other.StopLossTriggerMethod;
            IsClosingOrder = other.IsClosingOrder;
            ProtectionPriceMode = other.ProtectionPriceMode;
            IsGuaranteedStopLoss = other.IsGuaranteedStopLoss;

            if (isThereSystemChanges)
            {
                RecalculateValues();
            }

            // Raised even when nothing changed, and after Recalculated when both fire.
            Updated.Raise();
        }

        public void RecalculateValues()
        {
            // A disabled symbol leaves Distance at its previous value and raises nothing.
            if (!Symbol.IsEnabled)
            {
                return;
            }

            // An order that is not pending gets no spot price, so its Distance becomes null.
            var spotPriceForPendingOrder = IsPending ? CalculateSpotPriceForPendingOrder() : null;

            // Null without a spot price; otherwise the pips calculation service works out the
            // distance from the spot price, the entry price and the symbol's pip size.
            var distance = spotPriceForPendingOrder == null
                ? null
                : new decimal?(_pipsCalculationService.CalculateAbsoluteDistanceInPips(spotPriceForPendingOrder.Value,
                    EntryPrice, Symbol.DigitsInfo.PipSize));

            var isPropertyChanged = false;
            // Nullable comparison, so a move between null and a value also counts; a pending order
            // that loses its quote still raises Recalculated.
            if (distance != Distance)
            {
                Distance = distance;
                isPropertyChanged = true;
            }

            if (isPropertyChanged)
            {
                Recalculated.Raise();
            }
        }

        /// <summary>
        /// Picks the quote a stop order is compared with. Normally a buy uses the ask and a sell
        /// uses the bid, and the Opposite and DoubleOpposite trigger methods swap the two.
        /// </summary>
        private decimal? CalculateSpotPriceForPendingOrder()
        {
            Quote? quote;
            if (StopTriggerMethod.HasValue && (StopTriggerMethod.Value == OrderTriggerMethod.Opposite ||
                                               StopTriggerMethod.Value == OrderTriggerMethod.DoubleOpposite))
            {
                quote = TradeSide == TradeSide.Buy ? Symbol.Bid : Symbol.Ask;
            }
            else
            {
                quote = TradeSide == TradeSide.Buy ? Symbol.Ask : Symbol.Bid;
            }

            // With no price on the chosen side, the spot price is null, and so is Distance.
            if (quote == null)
            {
                return null;
            }

            return quote.Value.Value;
        }

        /// <summary>
        /// Called once from the constructor. Prices win over pips, so a stop-loss price given with
        /// a take-profit in pips still gives Price.
        /// </summary>
        private void SetupProtectionPriceMode(decimal? stopLoss, decimal? takeProfit, decimal? stopLossInPips,
            decimal? takeProfitInPips)
        {
            if (stopLoss != null || takeProfit != null)
            {
                ProtectionPriceMode = ProtectionMode.Price;
                return;
            }

            if (stopLossInPips != null || takeProfitInPips != null)
            {
                ProtectionPriceMode = ProtectionMode.Pips;
            }
            else
            {
                ProtectionPriceMode = null;
            }
        }
    }
}
