/*
 * Carries the details of a filled market order for MarketOrderFilledBlotterItem: size, symbol,
 * side, optional take profit and stop loss, position id, measurement units, position price and
 * trader account.
 */
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public class MarketOrderFilledEventInfo : IMarketOrderFilledEventInfo
    {
        /// <summary>
        /// Prices are doubles here, while OrderRejectedEventInfo keeps its price as a decimal, so
        /// converting between the two types can change exact values.
        /// </summary>
        public MarketOrderFilledEventInfo(IBlotterSize size, string symbolName, TradeSide tradeSide, double? takeProfit, double? stopLoss, long positionId,
                                          string measurementUnits, double positionPrice, ICIdTraderAccount traderAccount)
        {
            TraderAccount = traderAccount;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            // TakeProfit and StopLoss are nullable, so null is kept for an order without that
            // level.
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            PositionId = positionId;
            MeasurementUnits = measurementUnits;
            PositionPrice = positionPrice;
            // Size can hold any IBlotterSize, such as SpreadBettingBlotterSize, so readers must
            // check its concrete type before reading a stake.
            Size = size;
        }

        public string SymbolName { get; }
        public TradeSide TradeSide { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long PositionId { get; }
        public IBlotterSize Size { get; }
        public string MeasurementUnits { get; }
        public double PositionPrice { get; }
        public ICIdTraderAccount TraderAccount { get; }
    }
}
