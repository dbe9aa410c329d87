/*
 * Reduces a sequence of latency samples to a single average value.
 */
using System.Collections.Generic;

namespace Common.Domain.Latency
{
    public interface IAverageLatencyCalculator
    {
        double GetAverage(IEnumerable<double> values);
    }
}
