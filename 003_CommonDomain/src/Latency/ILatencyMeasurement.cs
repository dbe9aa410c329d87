/*
 * Holds one latency sample and a method that returns the server time.
 */
using System;

namespace Common.Domain.Latency
{
    public interface ILatencyMeasurement
    {
        double Latency { get; }

        DateTime GetServerTime();
    }
}
