/*
 * Immutable holder of a symbol's long and short swap rates and the optional weekdays for the
 * triple swap and the triple rollover commission.
 */
using System;

namespace Common.Domain.Symbols
{
    public class SymbolSwap
    {
        /// <summary>
        /// Long comes first in the parameter list, then short. A null day means there is no such
        /// day.
        /// </summary>
        public SymbolSwap(decimal swapLong, decimal swapShort, DayOfWeek? swap3DaysRollover, DayOfWeek? rolloverCommission3Days)
        {
            ThreeDaysRollover = swap3DaysRollover;
            Short = swapShort;
            Long = swapLong;
            RolloverCommission3Days = rolloverCommission3Days;
        }

        /// <summary>No triple-swap or triple-commission day.</summary>
        public SymbolSwap(decimal swapLong, decimal swapShort)
            : this(swapLong, swapShort, null, null)
        {
        }

        public decimal Long { get; }
        public decimal Short { get; }
        public DayOfWeek? ThreeDaysRollover { get; }
        public DayOfWeek? RolloverCommission3Days { get; }
    }
}
