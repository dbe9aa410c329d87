/*
 * Builds TrendBar instances from a DateTime by converting it with ToDateTimeWithZeroOffset before
 * passing it to the constructor.
 */
using System;
using Common.Domain.Extensions;

namespace Common.Domain.TrendBars
{
    public static class TrendBarFactory
    {
        public static TrendBar Create(
            DateTime openDateTime,
            double open,
            double high,
            double low,
            double close,
            long tickVolume)
        {
            var dateTime = openDateTime.ToDateTimeWithZeroOffset();
            return new TrendBar(in dateTime, open, high, low, close, tickVolume);
        }

        /// <summary>
        /// Makes a flat bar with all four prices equal, e.g. 1.2 gives open = high = low = close =
        /// 1.2; the int volume widens to long.
        /// </summary>
        public static TrendBar Create(DateTime openDateTime, double openHighLowClose, int tickVolume)
        {
            return Create(openDateTime, openHighLowClose, openHighLowClose, openHighLowClose, openHighLowClose, tickVolume);
        }
    }
}
