/*
 * Builds the send command of the stop tab from the inputs the base class gathers. Unlike the limit
 * tab, it also passes the trigger method chosen in the entry price control.
 */
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    /// <summary>The stop order tab.</summary>
    public interface INewStopPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }

        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
    }

    /// <summary>Sends a stop order: a market order once the price reaches the entry price on the trigger side chosen.</summary>
    public class NewStopPendingOrderTabViewModel : NewPendingOrderTabViewModelBase, INewStopPendingOrderTabViewModel
    {
        public NewStopPendingOrderTabViewModel(ISymbol symbol, NewOrderServices services, ITimeService timeService)
            : base(symbol, services, timeService)
        {
        }

        public override string Title => MobileStrings.Stop;

        protected override PendingOrderType PendingOrderType => PendingOrderType.Stop;

        /// <summary>
        /// Returns null while the size is unset. It reads SelectedTriggerMethod.Value, so the entry
        /// price control is expected to hold a trigger method whenever a command is built. The take
        /// profit is omitted when no pip value is set.
        /// </summary>
        protected override ITradeCommand CreateCommand() => Size == null ? null
            : Services.TradeCommandFactory.CreateStopPendingOrderCommand(MethodNames.OrderWindow, Symbol, Size, EntryPrice,
                EntryPriceViewModel.SelectedTriggerMethod.Value, TradeSide, ExpiryViewModel.ExpirationDate, null, Comment, StopLoss.ToRelativeStopLoss(),
                TakeProfitPips == null ? (TakeProfitProtection?)null : TakeProfitProtection.FromRelativeTakeProfit(TakeProfitPips.Value));
    }
}
