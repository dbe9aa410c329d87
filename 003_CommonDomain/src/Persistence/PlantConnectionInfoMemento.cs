/*
 * State of one plant connection: environment and plant names (empty by default), online flag and
 * optional market data latency.
 */
namespace Common.Domain.Persistence
{
    using System;

    public class PlantConnectionInfoMemento
    {
        public string Environment { get; set; } = string.Empty;

        public string Plant { get; set; } = string.Empty;

        public bool IsOnline { get; set; }

        public TimeSpan? MarketDataLatency { get; set; }
    }
}
