using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Network.Ping
{
    /// <summary>
    /// Pings an address a number of times, one attempt after another.
    /// </summary>
    public interface IPingApiWrapper
    {
        Task<CustomPingResult> PingAddressAsync(string address, int times, TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken);
    }

    /// <summary>
    /// Outcome of a ping series: attempts, successes, mean round trip (ms) of the successes and the failed statuses.
    /// </summary>
    public class CustomPingResult
    {
        public CustomPingResult(string address, int times, int successCount, long averageRoundTrip, string[] failedStatuses)
        {
            Address = address;
            Times = times;
            SuccessCount = successCount;
            AverageRoundTrip = averageRoundTrip;
            FailedStatuses = failedStatuses;
        }

        public string Address { get; }
        public int Times { get; }
        public int SuccessCount { get; }
        public long AverageRoundTrip { get; }
        public string[] FailedStatuses { get; }
    }
}
