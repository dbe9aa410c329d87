/*
 * Immutable details of a position change. The constructor copies its eight arguments, including
 * the kind of modification, into get-only properties without checks.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public class PositionModifiedEventInfo : IPositionModifiedEventInfo
    {
        public PositionModifiedEventInfo(PositionModifiedType positionModifiedType,IBlotterSize size,
            string symbolName, Traders.TradeSide tradeSide, double? takeProfit, double? stopLoss, long positionId,CId.Account.ICIdTraderAccount traderAccount)
        {
            PositionModifiedType = positionModifiedType;
            Size = size;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            // Take profit and stop loss are nullable; the size and trader account objects are kept
            // by reference, as passed.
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
        public PositionModifiedType PositionModifiedType { get; }
    }
}
