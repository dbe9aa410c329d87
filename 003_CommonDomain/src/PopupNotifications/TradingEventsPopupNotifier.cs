/*
 * Turns blotter items and hub price-alert events into popup notifications. The constructor
 * subscribes to both sources. Each event passes through a static Describe, which returns the
 * state, caption and text, or null. Show builds and displays a notification only for a non-null
 * result. The Describe methods touch no instance state.
 */
using System.Globalization;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// The in-app notifications of the account's trading events: each execution the blotter receives (an order filled,
    /// a position closed by the user, its stop loss or take profit, an order rejected) and each price alert the hub triggers.
    /// Started with the app.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(TradingEventsPopupNotifier))]
    public class TradingEventsPopupNotifier
    {
        private readonly SingleStatePopupNotificationFactory _factory;

        public TradingEventsPopupNotifier(BlotterItemRepository blotter, CIdCommunicator hub, SingleStatePopupNotificationFactory factory)
        {
            _factory = factory;
            // Both subscriptions last as long as the singleton and are never removed.
            blotter.Received += item => Show(Describe(item));
            hub.RegisterCallback<ProtoCHPriceAlertUpdateEvent>((update, _) => Show(Describe(update)));
        }

        private void Show((PopupNotificationState State, string Caption, string Description)? notification)
        {
            // Null means the event raises no popup.
            if (notification is { } n)
                _factory.Create(n.State, n.Caption, n.Description).Show();
        }

        /// <summary>The notification a trade item raises; null for the items that raise none.</summary>
        public static (PopupNotificationState State, string Caption, string Description)? Describe(IBlotterItem item)
        {
            // Cases are tested in order, so an item matching several interfaces is described by
            // the first matching case.
            switch (item)
            {
                case IMarketOrderFilledBlotterItem filled:
                    var market = filled.EventInfo;
                    // E.g. Buy 10000 EURUSD at 1.0842; the size is printed as it stands.
                    return (PopupNotificationState.Success, "Order filled", $"{Side(market.TradeSide)} {market.Size} {market.SymbolName} at {Price(market.PositionPrice)}");
                case IPendingOrderFilledBlotterItem pending:
                    var order = pending.EventInfo;
                    return (PopupNotificationState.Success, "Pending order filled", $"{Side(order.TradeSide)} {order.Size} {order.SymbolName} at {Price(order.OrderPrice)}");
                case IPositionClosedBlotterItem closed:
                    var position = closed.EventInfo;
                    // Any other closing type gets the plain Position closed caption.
                    var caption = position.PositionClosedType == PositionClosedType.StopLoss ? "Stop loss hit"
                        : position.PositionClosedType == PositionClosedType.TakeProfit ? "Take profit hit"
                        : position.PositionClosedType == PositionClosedType.StopOut ? "Stop out" : "Position closed";
                    // Only a stop out shows as an error. The text reads e.g. EURUSD #123 closed at
                    // 1.0842, net profit -3.46 for a profit of -3.456.
                    return (position.PositionClosedType == PositionClosedType.StopOut ? PopupNotificationState.Error : PopupNotificationState.Information, caption,
                        $"{position.SymbolName} #{position.PositionId} closed at {Price(position.ExecutionPrice)}, net profit {position.NetProfit.ToString("0.00", CultureInfo.InvariantCulture)}");
                case IOrderRejectedBlotterItem rejected:
                    return (PopupNotificationState.Error, "Order rejected", $"{rejected.EventInfo.SymbolName}: {rejected.EventInfo.RejectReason}");
                default:
                    return null;
            }
        }

        /// <summary>A price alert raises a notification when the hub reports it triggered.</summary>
        public static (PopupNotificationState State, string Caption, string Description)? Describe(ProtoCHPriceAlertUpdateEvent update)
        {
            // Every action other than triggered is ignored, and so is a triggered update without
            // an alert.
            if (update.Action != ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_TRIGGERED || update.PriceAlert == null)
                return null;
            var alert = update.PriceAlert;
            var text = $"{alert.SymbolName} reached {Price(alert.Price)}";
            // The alert's message, when present, is appended after a colon, e.g. EURUSD reached
            // 1.1: breakout.
            return (PopupNotificationState.Information, "Price alert triggered", string.IsNullOrEmpty(alert.AlertMessage) ? text : text + ": " + alert.AlertMessage);
        }

        /// <summary>
        /// Every side other than Buy is shown as Sell.
        /// </summary>
        private static string Side(Traders.TradeSide side) => side == Traders.TradeSide.Buy ? "Buy" : "Sell";

        /// <summary>
        /// Invariant culture with up to five decimals and trailing zeros dropped: 1.084200 gives
        /// 1.0842, and 150 gives 150.
        /// </summary>
        private static string Price(double price) => price.ToString("0.#####", CultureInfo.InvariantCulture);
    }
}
