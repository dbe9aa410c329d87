/*
 * One plant's environment, name, online flag and optional market data latency.
 */
using System;

namespace Common.Domain.Connection
{
    public interface IPlantConnectionInfo
    {
        string Environment { get; }
        bool IsOnline { get; }
        string Plant { get; }
        TimeSpan? MarketDataLatency { get; }
    }
}
