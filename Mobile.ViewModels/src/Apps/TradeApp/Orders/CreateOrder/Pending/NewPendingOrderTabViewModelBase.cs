using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Time;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// A pending order tab: the entry price and the expiry on top of the shared order entries.
    /// The entry price must lie on the side of the market that the order type waits for: a buy
    /// limit (and a sell stop) below it, a sell limit (and a buy stop) above it.
    /// </summary>
    public abstract class NewPendingOrderTabViewModelBase : NewOrderTabViewModelBase
    {
        private readonly EntryPriceViewModel _entryPrice;
        private readonly PendingOrderExpiryViewModel _expiry;

        protected NewPendingOrderTabViewModelBase(ISymbol symbol, NewOrderServices services, ITimeService timeService) : base(symbol, services)
        {
            _entryPrice = new EntryPriceViewModel(symbol.DigitsInfo, () => MarketPrice);
            _entryPrice.HasTriggerSide = PendingOrderType == PendingOrderType.Stop || PendingOrderType == PendingOrderType.StopLimit;
            _expiry = new PendingOrderExpiryViewModel(timeService);
            _entryPrice.Changed += OnInputChanged;
            _expiry.Changed += OnInputChanged;
            SymbolQuotesViewModel.QuotesChanged += _entryPrice.UpdateDistance;
            OnInputChanged();
        }

        public IEntryPriceViewModel EntryPriceViewModel => _entryPrice;

        public IPendingOrderExpiryViewModel ExpiryViewModel => _expiry;

        protected abstract PendingOrderType PendingOrderType { get; }

        /// <summary>The market price the order is filled against: the ask for a buy, the bid for a sell.</summary>
        protected decimal? MarketPrice => Symbol.GetMarketOrderEntryPrice(TradeSide);

        protected decimal EntryPrice => _entryPrice.Price;

        protected override decimal? ProtectionBasePrice => _entryPrice == null || _entryPrice.Price == 0 ? MarketPrice : _entryPrice.Price;

        /// <summary>Whether the entry price lies on the side of the market this order type waits for.</summary>
        public bool IsEntryPriceOnValidSide
        {
            get
            {
                var market = MarketPrice;
                if (market == null || _entryPrice.Price <= 0)
                    return false;
                var belowMarket = (PendingOrderType == PendingOrderType.Limit) == (TradeSide == TradeSide.Buy);
                return belowMarket ? _entryPrice.Price < market.Value : _entryPrice.Price > market.Value;
            }
        }

        protected override void UpdateErrors()
        {
            if (_entryPrice != null)
                _entryPrice.Errors[nameof(IEntryPriceViewModel.Price)] = IsEntryPriceOnValidSide || _entryPrice.Price == 0 ? null
                    : (PendingOrderType == PendingOrderType.Limit) == (TradeSide == TradeSide.Buy) ? "Entry price must be below the market price" : "Entry price must be above the market price";
        }

        protected override bool CanPlaceOrder() => base.CanPlaceOrder() && _entryPrice != null && IsEntryPriceOnValidSide && _expiry.Error == null;

        protected override void OnSymbolChanged()
        {
            _entryPrice.SetDigitsInfo(Symbol.DigitsInfo);
            _entryPrice.Reset();
        }

        public override void Dispose()
        {
            SymbolQuotesViewModel.QuotesChanged -= _entryPrice.UpdateDistance;
            base.Dispose();
        }
    }
}
