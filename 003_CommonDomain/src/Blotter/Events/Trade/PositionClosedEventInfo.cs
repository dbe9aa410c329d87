/*
 * Immutable details of a closed position; the constructor copies its thirteen arguments into
 * get-only properties without checks. It shares the symbol, side, limit, id, size, units and
 * account fields with the other event infos, and adds the closing type, execution price, deal
 * type, deal id and net profit.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public class PositionClosedEventInfo : IPositionClosedEventInfo
    {
        public PositionClosedEventInfo(PositionClosedType positionClosedType, double executionPrice,
            Deals.DealType dealType, long dealId, IBlotterSize size,

            string symbolName, Traders.TradeSide tradeSide, double? takeProfit, double? stopLoss, long positionId,
            decimal netProfit, string measurementUnits, CId.Account.ICIdTraderAccount traderAccount)
        {
            PositionClosedType = positionClosedType;
            ExecutionPrice = executionPrice;
            DealType = dealType;
            DealId = dealId;
            // Net profit is a decimal while prices are doubles, so combining them needs an
            // explicit conversion.
            NetProfit = netProfit;
            MeasurementUnits = measurementUnits;
            Size = size;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            PositionId = positionId;
            TraderAccount = traderAccount;
        }

        public string SymbolName { get; }
        public Traders.TradeSide TradeSide { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long PositionId { get; }
        public IBlotterSize Size { get; }
        public CId.Account.ICIdTraderAccount TraderAccount { get; }
        public string MeasurementUnits { get; }
        public PositionClosedType PositionClosedType { get; }
        public double ExecutionPrice { get; }
        public Deals.DealType DealType { get; }
        public long DealId { get; }
        public decimal NetProfit { get; }
    }
}
