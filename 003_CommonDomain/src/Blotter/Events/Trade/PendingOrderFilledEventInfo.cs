/*
 * Immutable details of a filled pending order. The constructor copies its eleven arguments into
 * get-only properties, with no checks. Unlike the blotter items it has no base class or item type,
 * and it holds the size and trader account objects by reference.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public class PendingOrderFilledEventInfo : IPendingOrderFilledEventInfo
    {
        public PendingOrderFilledEventInfo(IBlotterSize size,
            string symbolName,
            Traders.TradeSide tradeSide,
            Common.Domain.Trade.OrderType orderType,
            double? takeProfit,
            double? stopLoss,
            long orderId,
            long positionId,
            string measurementUnits,
            double orderPrice,
            CId.Account.ICIdTraderAccount traderAccount)
        {
            Size = size;
            TraderAccount = traderAccount;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            OrderType = orderType;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            OrderId = orderId;
            PositionId = positionId;
            MeasurementUnits = measurementUnits;
            OrderPrice = orderPrice;
        }

        public string SymbolName { get; }
        public Traders.TradeSide TradeSide { get; }
        public Common.Domain.Trade.OrderType OrderType { get; }
        /// <summary>
        /// Take profit and stop loss are nullable and may be absent, while the order price is
        /// always a plain double.
        /// </summary>
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long OrderId { get; }
        public long PositionId { get; }
        public IBlotterSize Size { get; }
        public string MeasurementUnits { get; }
        public double OrderPrice { get; }
        public CId.Account.ICIdTraderAccount TraderAccount { get; }
    }
}
