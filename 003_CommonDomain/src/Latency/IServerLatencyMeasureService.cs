/*
 * Tracks server latency through a current minimum measurement and nullable current and average
 * values. It raises LatencyChanged for subscribers, and it is disposable.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Latency
{
    public interface IServerLatencyMeasureService : IReadyStatusProvider, IDisposable
    {
        ILatencyMeasurement CurrentMinLatency { get; }

        double? CurrentLatency { get; }

        double? CurrentAverageLatency { get; }

        event Action LatencyChanged;
    }
}
