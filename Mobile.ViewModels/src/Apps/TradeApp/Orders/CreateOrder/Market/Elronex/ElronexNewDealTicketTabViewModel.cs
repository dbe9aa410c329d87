/*
 * A deal-ticket order tab that follows the symbol's quotes. The constructor subscribes to the
 * quotes view model and copies the current bid and ask into two value holders that the view binds
 * to, and Dispose removes that handler. When an order is sent, CreateCommand either uses the base
 * market order or builds a limit pending order at the shown quote for the chosen side.
 */
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    /// <summary>The deal ticket tab: the prices to deal at and whether to deal at market.</summary>
    public interface IElronexNewDealTicketTabViewModel : INewMarketOrderTabViewModelBase
    {
        IValueViewModel<Quote?> VwapBidViewModel { get; }

        IValueViewModel<Quote?> VwapAskViewModel { get; }

        bool IsMarketOrder { get; set; }
    }

    /// <summary>
    /// A deal ticket: at market it sends a market order; otherwise a limit order at the price shown
    /// on the chosen side (the bid for a sell, the ask for a buy).
    /// </summary>
    public class ElronexNewDealTicketTabViewModel : NewMarketOrderTabViewModel, IElronexNewDealTicketTabViewModel
    {
        private readonly ValueViewModel<Quote?> _bid = new ValueViewModel<Quote?>();
        private readonly ValueViewModel<Quote?> _ask = new ValueViewModel<Quote?>();
        /// <summary>
        /// Starts true, so a new ticket sends a market order until the user turns this off.
        /// </summary>
        private bool _isMarketOrder = true;

        public ElronexNewDealTicketTabViewModel(ISymbol symbol, NewOrderServices services) : base(symbol, services)
        {
            SymbolQuotesViewModel.QuotesChanged += OnQuotesChanged;
            // Fills the prices at once; otherwise they would stay null until the first quote
            // change.
            OnQuotesChanged();
        }

        public IValueViewModel<Quote?> VwapBidViewModel => _bid;

        public IValueViewModel<Quote?> VwapAskViewModel => _ask;

        public bool IsMarketOrder
        {
            get => _isMarketOrder;
            set => SetProperty(ref _isMarketOrder, value);
        }

        protected override ITradeCommand CreateCommand()
        {
            if (_isMarketOrder)
                return base.CreateCommand();
            // A buy takes the ask and a sell the bid. The inner price is null while that side has
            // no quote.
            var price = (TradeSide == TradeSide.Buy ? _ask.Value : _bid.Value)?.Value;
            // Like the base, returns null when no size is set, and also when the chosen side has
            // no quote.
            if (Size == null || price == null)
                return null;
            // The stop loss and take profit go as relative pip distances. The take profit is added
            // only when TakeProfitPips is set.
            return Services.TradeCommandFactory.CreateLimitPendingOrderCommand(MethodNames.OrderWindow, Symbol, Size, price.Value, TradeSide,
                null, null, Comment, StopLoss.ToRelativeStopLoss(),
                TakeProfitPips == null ? (TakeProfitProtection?)null : TakeProfitProtection.FromRelativeTakeProfit(TakeProfitPips.Value));
        }

        private void OnQuotesChanged()
        {
            _bid.Value = SymbolQuotesViewModel.Bid;
            _ask.Value = SymbolQuotesViewModel.Ask;
        }

        public override void Dispose()
        {
            // Removes the constructor's handler so later quote changes no longer reach this tab.
            SymbolQuotesViewModel.QuotesChanged -= OnQuotesChanged;
            base.Dispose();
        }
    }
}
