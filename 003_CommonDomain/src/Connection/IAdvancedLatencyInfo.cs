/*
 * Latency with its proxy connections; both are init-only, so they are set once at creation.
 */
using System;

namespace Common.Domain.Connection
{
    public interface IAdvancedLatencyInfo
    {
        TimeSpan Latency { get; init; }
        IProxyConnectionsCollection ConnectionsCollection { get; init; }
    }
}
