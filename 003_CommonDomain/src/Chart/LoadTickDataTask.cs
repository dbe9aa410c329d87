/*
 * Mutable request description for loading ticks: a minimum count, an end time, a symbol and a
 * quote type. As a struct it is copied on assignment, so the provider's updates to its stored copy
 * never reach the caller.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Chart
{
    public struct LoadTickDataTask
    {
        public LoadTickDataTask(long ticksQuantity, DateTime endDateTime, ISymbol symbol, QuoteType quoteType)
        {
            TicksMinimumQuantity = ticksQuantity;
            EndDateTime = endDateTime;
            Symbol = symbol;
            QuoteType = quoteType;
        }

        public long TicksMinimumQuantity { get; set; }
        public DateTime EndDateTime { get; set; }
        public ISymbol Symbol { get; set; }
        public QuoteType QuoteType { get; set; }
    }
}
