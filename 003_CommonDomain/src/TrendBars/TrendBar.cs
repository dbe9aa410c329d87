/*
 * Holds one bar's open-time key, open, high, low and close prices and tick volume as read-only
 * values; only UtcLastUpdate can be set afterwards, and the debugger shows the bar through
 * FormatForDebug.
 */
using System;
using System.Diagnostics;

namespace Common.Domain.TrendBars
{
    [DebuggerDisplay("{FormatForDebug()}")]
    public class TrendBar
    {
        public TrendBar(in DateTimeKey openDateTime, double open, double high, double low, double close, long tickVolume)
        {
            OpenDateTime = openDateTime;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            TickVolume = tickVolume;
        }

        public DateTimeKey OpenDateTime { get; }

        public double Open { get; }

        public double High { get; }

        public double Low { get; }

        public double Close { get; }

        public long TickVolume { get; }

        /// <summary>
        /// The only mutable member; it stays null until a caller sets it, and FormatForDebug then
        /// prints an empty field in its place.
        /// </summary>
        public DateTime? UtcLastUpdate { get; set; }

        public string FormatForDebug()
        {
            return $"{OpenDateTime}, {UtcLastUpdate}, {Open}, {High}, {Low}, {Close}, {TickVolume}";
        }
    }
}
