/*
 * Sends a sequence of pings to one address, one request at a time, and combines the outcomes into
 * a single CustomPingResult delivered through a TaskCompletionSource. The completion handler
 * records each reply's status and, on success, its round-trip time. It then either sends the next
 * request or, after the requested number of attempts, builds the result. The task ends early on a
 * cancelled ping, a cancelled token, a ping error or a send failure. The token is checked only
 * when a ping completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.miriNex.Infrastructure.Ping
{
    public class AndroidPingApiWrapper : IPingApiWrapper
    {
        /// <summary>
        /// Every request carries the same 64 bytes, valued 0 through 63.
        /// </summary>
        private readonly byte[] _payload = Enumerable.Range(0, 64).Select(i => (byte) i).ToArray();
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AndroidPingApiWrapper));

        public Task<CustomPingResult> PingAddressAsync(string address, int times, TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken)
        {
            var ping = new System.Net.NetworkInformation.Ping();
            var taskCompletionSource = new TaskCompletionSource<CustomPingResult>();
            // A negative times makes these capacities throw before any request is sent. A times of
            // 0 still sends one request, because the count is compared only after the first reply.
            var statuses = new List<IPStatus>(times);
            var roundTrips = new List<long>(times);
            var attempts = 0;

            ping.PingCompleted += PingCompleted;
            SendRequestOrCancelPing();

            return taskCompletionSource.Task;

            void SendRequestOrCancelPing()
            {
                _logger.Info($"Sending ping request to: {address}");
                
                try
                {
                    ping.SendAsync(address, (int)eachAttemptTimeout.TotalMilliseconds, _payload);
                }
                /*
                 * IP: 0.0.0.0 throws an InvalidOperationException "Operation has been cancelled",
                 * maybe others as well
                 */
                catch (InvalidOperationException e) when (e.Message == "Operation has been cancelled")
                {
                    ping.Dispose();
                    taskCompletionSource.TrySetCanceled();
                }
                catch (Exception e)
                {
                    taskCompletionSource.SetException(e);
                }
            }

            void PingCompleted(object sender, PingCompletedEventArgs args)
            {
                // Cancellation is noticed here, only when a reply comes back; an outstanding
                // request is not interrupted.
                if (publicCancellationToken.IsCanceled || args.Cancelled)
                {
                    ping.Dispose();
                    taskCompletionSource.TrySetCanceled();
                    return;
                }

                var exception = args.Error;
                if (exception != null)
                {
                    ping.Dispose();
                    taskCompletionSource.SetException(exception);
                    return;
                }

                // Only replies that were neither cancelled nor errored count as attempts.
                attempts++;
                
                var status = args.Reply?.Status;
                // A reply without a status still uses up an attempt, but it shows up neither as a
                // success nor in the list of failed statuses.
                if (status != null)
                {
                    statuses.Add(status.Value);
                    if (status.Value == IPStatus.Success)
                    {
                        var roundTrip = args.Reply.RoundtripTime;
                        _logger.Info($"Ping request to {address} successful. Roundtrip time: {roundTrip} ms");
                        roundTrips.Add(roundTrip);
                    }
                    else
                    {
                        _logger.Info($"Ping request to {address} failed. Status: {status}");
                    }
                }

                if (attempts < times)
                {
                    SendRequestOrCancelPing();
                }
                else
                {
                    // The handler is detached before the Ping object is disposed and the result is
                    // published.
                    ping.PingCompleted -= PingCompleted;
                    
                    var successCount = statuses.Count(status => status == IPStatus.Success);
                    var averageRoundTrip = roundTrips.Count > 0 ? roundTrips.Average() : 0;
                    var filteredStatuses = statuses.Where(s => s != IPStatus.Success)
                        .Select(s => s.ToString()).ToArray();
                    
                    // Example with times 3: replies of Success at 20 ms, TimedOut, and Success at
                    // 31 ms give a successCount of 2. The average of 25.5 is truncated to 25, and
                    // the failed statuses are ["TimedOut"]. With no successes, the average is 0.
                    var customPingResult = new CustomPingResult(address, times, successCount, (long)averageRoundTrip, filteredStatuses);
                    ping.Dispose();
                    taskCompletionSource.SetResult(customPingResult);
                }
            }
        }
    }
}
