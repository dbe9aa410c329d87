/*
 * Records one stop-loss and take-profit change at a point in time. The new levels and the order id
 * are nullable, so a record may carry only some of them.
 */
using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.NewPositions
{
    public interface IStopLossTakeProfitChangeRecord
    {
        DateTime DateTime { get; }

        Quote? NewStopLoss { get; }

        Quote? NewTakeProfit { get; }
        
        long? OrderId { get; }
    }
}
