/*
 * Builds the blotter cards for trade events: market and pending order fills, rejected orders, and
 * changed and closed positions. The generic TradeItemViewModel takes the account, symbol and size
 * that each derived constructor reads from its event, and fixes the shared texts once at
 * construction. Each card overrides Title and reads its other fields from Data.EventInfo whenever
 * they are asked for. Cards about a position get their open-position button from the context's
 * ShowPosition; the closed-position card gets its show-deal command from ShowDeal. The
 * rejected-order card holds the only changing state here: whether its details are open.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.Traders;
using Common.Domain.Trade;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>The account, symbol, side and size a trade card shows.</summary>
    public interface ITradeItemViewModel : IBlotterCardViewModel
    {
        string AccountText { get; }
        EnvironmentType EnvironmentType { get; }
        string MainMessageText { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }
    }

    /// <summary>The button of a card that opens the position an event is about; hidden when the card has none.</summary>
    public sealed class PositionActionViewModel
    {
        public PositionActionViewModel(string text, Action action)
        {
            Text = text;
            // IsVisible and the command's can-execute check both test the action, so a card with
            // no position hides the button and, if it is still bound, cannot run it; the
            // null-conditional invoke guards the call as well.
            IsVisible = action != null;
            Command = new MobileCommand(() => action?.Invoke(), () => action != null);
        }

        public string Text { get; }
        public bool IsVisible { get; }
        public IMobileCommand Command { get; }
    }

    public interface IMarketOrderFilledItemViewModel : ITradeItemViewModel
    {
        string DirectionText { get; }
        long PositionId { get; }
        string PositionPrice { get; }
        PositionActionViewModel PositionActionViewModel { get; }
    }

    public interface IPendingOrderFilledItemViewModel : ITradeItemViewModel
    {
        string DirectionAndOrderTypeText { get; }
        long OrderId { get; }
        PositionActionViewModel PositionActionViewModel { get; }
    }

    public interface IOrderRejectedItemViewModel : ITradeItemViewModel
    {
        long OrderId { get; }
        string OrderTypeString { get; }
        string RejectReasonText { get; }
        string ShowDetailsText { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    public interface IPositionModifiedItemViewModel : ITradeItemViewModel
    {
        string DirectionText { get; }
        long PositionId { get; }
        string TakeProfit { get; }
        string StopLoss { get; }
        PositionActionViewModel PositionActionViewModel { get; }
    }

    public interface IPositionClosedItemViewModel : ITradeItemViewModel
    {
        string DirectionText { get; }
        long PositionId { get; }
        string TakeProfit { get; }
        string StopLoss { get; }
        decimal NetProfit { get; }
        string NetProfitWithDepositCurrency { get; }
        string ActionText { get; }
        IMobileCommand ActionCommand { get; }
    }

    /// <summary>A trade event's card: the parts every trade card has, read from the event.</summary>
    public abstract class TradeItemViewModel<TItem> : BlotterCardViewModel<TItem>, ITradeItemViewModel where TItem : IBlotterItem
    {
        /// <summary>
        /// Computed once here rather than on each read, so these texts do not follow later changes
        /// to the event or the account.
        /// </summary>
        protected TradeItemViewModel(TItem item, BlotterItemContext context, ICIdTraderAccount account, string symbolName, IBlotterSize size)
            : base(item, context)
        {
            AccountText = BlotterItemContext.Account(account);
            EnvironmentType = BlotterItemContext.Environment(account);
            SymbolName = symbolName;
            // A missing size shows as "-" rather than an empty field.
            QuantityValueText = size?.ToString() ?? "-";
        }

        public string AccountText { get; }
        public EnvironmentType EnvironmentType { get; }
        public string SymbolName { get; }
        public string QuantityValueText { get; }
        /// <summary>
        /// Virtual and built from the overridden Title: a filled market order on EURUSD reads
        /// "Market order filled: EURUSD".
        /// </summary>
        public virtual string MainMessageText => Title + ": " + SymbolName;

        /// <summary>
        /// Every side other than Buy is written as "Sell".
        /// </summary>
        protected static string Side(TradeSide side) => side == TradeSide.Buy ? "Buy" : "Sell";
    }

    public sealed class MarketOrderFilledItemViewModel : TradeItemViewModel<IMarketOrderFilledBlotterItem>, IMarketOrderFilledItemViewModel
    {
        public MarketOrderFilledItemViewModel(IMarketOrderFilledBlotterItem item, BlotterItemContext context)
            : base(item, context, item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size)
        {
            // The button comes from the context for this position id; whether it is visible
            // depends on what ShowPosition hands back.
            PositionActionViewModel = context.ShowPosition(item.EventInfo.PositionId);
        }

        public override string Title => "Market order filled";
        public PositionActionViewModel PositionActionViewModel { get; }
        public string DirectionText => Side(Data.EventInfo.TradeSide);
        public long PositionId => Data.EventInfo.PositionId;
        public string PositionPrice => BlotterItemContext.Price(Data.EventInfo.PositionPrice);
    }

    public sealed class PendingOrderFilledItemViewModel : TradeItemViewModel<IPendingOrderFilledBlotterItem>, IPendingOrderFilledItemViewModel
    {
        public PendingOrderFilledItemViewModel(IPendingOrderFilledBlotterItem item, BlotterItemContext context)
            : base(item, context, item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size)
        {
            PositionActionViewModel = context.ShowPosition(item.EventInfo.PositionId);
        }

        public override string Title => "Pending order filled";
        /// <summary>
        /// Gives the side followed by the event's order type, e.g. "Buy " and then the order type's
        /// text.
        /// </summary>
        public string DirectionAndOrderTypeText => Side(Data.EventInfo.TradeSide) + " " + Data.EventInfo.OrderType;
        public long OrderId => Data.EventInfo.OrderId;
        public PositionActionViewModel PositionActionViewModel { get; }
    }

    public sealed class OrderRejectedItemViewModel : TradeItemViewModel<IOrderRejectedBlotterItem>, IOrderRejectedItemViewModel
    {
        /// <summary>
        /// False at the start, so the reject reason begins shortened; only ShowDetailsCommand
        /// changes it.
        /// </summary>
        private bool _isExpanded;

        public OrderRejectedItemViewModel(IOrderRejectedBlotterItem item, BlotterItemContext context)
            : base(item, context, item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size)
        {
            // The command does not read its parameter; each run toggles the details between open
            // and closed.
            ShowDetailsCommand = new MobileCommand(() =>
            {
                // Flipping this flag is all that switches RejectReasonText. Worked example: a
                // 55-character reason shows its first 40 characters plus "…" while closed and all
                // 55 once opened. A reason of 40 characters or fewer, or a null one, always shows
                // as it is, so Substring is never reached for it.
                _isExpanded = !_isExpanded;
                // Both texts are computed from the flag on each read, so the view learns of the
                // change only through these two notices; without them the button label and the
                // reason would keep their old text.
                RaisePropertyChanged(nameof(ShowDetailsText));
                RaisePropertyChanged(nameof(RejectReasonText));
            });
        }

        public override string Title => "Order rejected";
        public long OrderId => Data.EventInfo.OrderId;
        public string OrderTypeString => Side(Data.EventInfo.TradeSide) + " " + Data.EventInfo.OrderType;

        /// <summary>The reason shows in full once the details are opened.</summary>
        public string RejectReasonText => _isExpanded || (Data.EventInfo.RejectReason?.Length ?? 0) <= 40
            ? Data.EventInfo.RejectReason : Data.EventInfo.RejectReason.Substring(0, 40) + "…";

        public string ShowDetailsText => _isExpanded ? "Hide details" : "Show details";
        public IMobileCommand ShowDetailsCommand { get; }
    }

    public sealed class PositionModifiedItemViewModel : TradeItemViewModel<IPositionModifiedBlotterItem>, IPositionModifiedItemViewModel
    {
        public PositionModifiedItemViewModel(IPositionModifiedBlotterItem item, BlotterItemContext context)
            : base(item, context, item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size)
        {
            PositionActionViewModel = context.ShowPosition(item.EventInfo.PositionId);
        }

        /// <summary>
        /// Only StopLoss and TakeProfit have their own titles; every other value of
        /// PositionModifiedType falls to the text for both being modified.
        /// </summary>
        public override string Title => Data.EventInfo.PositionModifiedType switch
        {
            PositionModifiedType.StopLoss => "Stop loss modified",
            PositionModifiedType.TakeProfit => "Take profit modified",
            _ => "Stop loss and take profit modified"
        };

        public string DirectionText => Side(Data.EventInfo.TradeSide);
        public long PositionId => Data.EventInfo.PositionId;
        public string TakeProfit => BlotterItemContext.Price(Data.EventInfo.TakeProfit);
        public string StopLoss => BlotterItemContext.Price(Data.EventInfo.StopLoss);
        public PositionActionViewModel PositionActionViewModel { get; }
    }

    public sealed class PositionClosedItemViewModel : TradeItemViewModel<IPositionClosedBlotterItem>, IPositionClosedItemViewModel
    {
        public PositionClosedItemViewModel(IPositionClosedBlotterItem item, BlotterItemContext context)
            : base(item, context, item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size)
        {
            // This card opens the deal that closed the position, not the position itself, so it
            // uses a command from ShowDeal instead of a PositionActionViewModel.
            ActionCommand = context.ShowDeal(item.EventInfo.DealId);
        }

        /// <summary>
        /// StopLoss, TakeProfit and StopOut get their own titles; any other closing type reads
        /// simply "Position closed".
        /// </summary>
        public override string Title => Data.EventInfo.PositionClosedType switch
        {
            PositionClosedType.StopLoss => "Position closed by stop loss",
            PositionClosedType.TakeProfit => "Position closed by take profit",
            PositionClosedType.StopOut => "Position stopped out",
            _ => "Position closed"
        };

        public string DirectionText => Side(Data.EventInfo.TradeSide);
        public long PositionId => Data.EventInfo.PositionId;
        public string TakeProfit => BlotterItemContext.Price(Data.EventInfo.TakeProfit);
        public string StopLoss => BlotterItemContext.Price(Data.EventInfo.StopLoss);
        public decimal NetProfit => Data.EventInfo.NetProfit;

        /// <summary>
        /// Reads the account from the event on each access; with no account the currency is null
        /// and two digits are used.
        /// </summary>
        public string NetProfitWithDepositCurrency =>
            BlotterItemContext.Amount(NetProfit, Data.EventInfo.TraderAccount?.DepositCurrency, Data.EventInfo.TraderAccount?.DepositCurrencyDigits ?? 2);

        public string ActionText => "Show deal";
        public IMobileCommand ActionCommand { get; }
    }
}
