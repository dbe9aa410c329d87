/*
 * Builds the send command of the limit tab. The base class gathers the inputs (size, entry price,
 * side, protections and comment), and this class names the tab, tags the order type and picks the
 * factory method for limit orders.
 */
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    /// <summary>The limit order tab.</summary>
    public interface INewLimitPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }

        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
    }

    /// <summary>Sends a limit order: filled at the entry price or better.</summary>
    public class NewLimitPendingOrderTabViewModel : NewPendingOrderTabViewModelBase, INewLimitPendingOrderTabViewModel
    {
        public NewLimitPendingOrderTabViewModel(ISymbol symbol, NewOrderServices services, ITimeService timeService)
            : base(symbol, services, timeService)
        {
        }

        public override string Title => MobileStrings.Limit;

        protected override PendingOrderType PendingOrderType => PendingOrderType.Limit;

        /// <summary>
        /// No command is built while the size is unset. A missing take-profit pip value sends no
        /// take profit, and the expiry is null unless the expiry switch is on.
        /// </summary>
        protected override ITradeCommand CreateCommand() => Size == null ? null
            : Services.TradeCommandFactory.CreateLimitPendingOrderCommand(MethodNames.OrderWindow, Symbol, Size, EntryPrice, TradeSide,
                ExpiryViewModel.ExpirationDate, null, Comment, StopLoss.ToRelativeStopLoss(),
                TakeProfitPips == null ? (TakeProfitProtection?)null : TakeProfitProtection.FromRelativeTakeProfit(TakeProfitPips.Value));
    }
}
