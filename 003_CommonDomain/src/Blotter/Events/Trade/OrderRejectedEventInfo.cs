/*
 * Carries the details of a rejected order for OrderRejectedBlotterItem: size, lot size, symbol,
 * side, order type, optional take profit and stop loss, order id, price, reject reason and trader
 * account.
 */
using Common.Domain.CId.Account;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public class OrderRejectedEventInfo : IOrderRejectedEventInfo
    {
        /// <summary>
        /// Size and lotSize are stored side by side; the constructor does not derive one from the
        /// other.
        /// </summary>
        public OrderRejectedEventInfo(IBlotterSize size, decimal lotSize, string symbolName, TradeSide tradeSide, OrderType orderType, double? takeProfit,
                                      double? stopLoss, long orderId, decimal price, string rejectReason, ICIdTraderAccount traderAccount)
        {
            TraderAccount = traderAccount;
            SymbolName = symbolName;
            OrderType = orderType;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            OrderId = orderId;
            Size = size;
            // Price is a decimal while TakeProfit and StopLoss are nullable doubles, so mixing
            // them in arithmetic needs an explicit conversion.
            Price = price;
            // The reject reason is kept as free text without any mapping or check.
            RejectReason = rejectReason;
            TradeSide = tradeSide;
            LotSize = lotSize;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public string SymbolName { get; }
        public OrderType OrderType { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long OrderId { get; }
        public IBlotterSize Size { get; }
        public decimal Price { get; }
        public string RejectReason { get; }
        public TradeSide TradeSide { get; }
        public decimal LotSize { get; }
    }
}
