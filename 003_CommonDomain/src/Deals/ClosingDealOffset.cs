/*
 * Immutable record of one deal that a closing deal offsets, holding its id, filled volume,
 * execution time and price; ClosingLightDeal takes the earliest of these as the position's open
 * time.
 */
using System;

namespace Common.Domain.Deals
{
    public class ClosingDealOffset : IClosingDealOffset
    {
        public ClosingDealOffset(long dealId, decimal filledVolume, DateTime executionTime, decimal executionPrice)
        {
            DealId = dealId;
            FilledVolume = filledVolume;
            ExecutionTime = executionTime;
            ExecutionPrice = executionPrice;
        }

        public long DealId { get; }

        public decimal FilledVolume { get; }

        public DateTime ExecutionTime { get; }

        public decimal ExecutionPrice { get; }
    }
}
