/*
 * Read-only bundle of a position and its symbol with four related sequences: deals, orders,
 * stop-loss and take-profit change records, and swap calculation records. Every value is set once
 * in the constructor and exposed through a get-only property.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.NewPositions;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Orders
{
    public class PositionDetails : IPositionDetails
    {
        public PositionDetails(IEnumerable<IDeal> deals,
            IEnumerable<IOrder> orders,
            IPosition position, 
            IEnumerable<IStopLossTakeProfitChangeRecord> stopLossTakeProfitChangeRecords, 
            IEnumerable<ISwapCalculationRecord> swapCalculationRecords, 
            ISymbol symbol)
        {
            // Each sequence is kept as the reference passed in, not copied. A lazy query therefore
            // runs again on every enumeration, and a null argument is stored as null.
            Symbol = symbol;
            SwapCalculationRecords = swapCalculationRecords;
            StopLossTakeProfitChangeRecords = stopLossTakeProfitChangeRecords;
            Orders = orders;
            Deals = deals;
            Position = position;
        }

        public IEnumerable<IDeal> Deals { get; }
        public IEnumerable<IOrder> Orders { get; }
        public IEnumerable<IStopLossTakeProfitChangeRecord> StopLossTakeProfitChangeRecords { get; }
        public IEnumerable<ISwapCalculationRecord> SwapCalculationRecords { get; }
        public ISymbol Symbol { get; }
        public IPosition Position { get; }
    }
}
