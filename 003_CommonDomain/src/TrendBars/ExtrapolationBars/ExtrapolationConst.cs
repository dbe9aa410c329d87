/*
 * Bounds for bar open times, in UTC, and for bar indexes; the index range is symmetric around
 * zero, from -2100000000 to 2100000000.
 */
using System;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public class ExtrapolationConst
    {
        /// <summary>Utc max</summary>
        public static DateTime MaxBarOpenTime = new DateTime(9998, 12, 31, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Utc min</summary>
        public static DateTime MinBarOpenTime = new DateTime(2000 - 1998, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public const int MaxBarIndex = 2100000000;

        public const int MinBarIndex = -MaxBarIndex;
    }
}
