using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The side and type of an order together: the order row picks its icon from both.
    /// </summary>
    public readonly struct TradeSideAndOrderType
    {
        public TradeSideAndOrderType(TradeSide tradeSide, OrderType orderType)
        {
            TradeSide = tradeSide;
            OrderType = orderType;
        }

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }

        public override string ToString() => $"{TradeSide} {OrderType}";
    }
}
