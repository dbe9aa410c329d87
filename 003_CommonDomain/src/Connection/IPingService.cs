/*
 * Ping events with ready status; PingReceived and OnPingTimeout carry a TimeSpan, PingSent carries
 * nothing.
 */
using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.Connection
{
    public interface IPingService : IReadyStatusProvider
    {
        event Action<TimeSpan> PingReceived;
        event Action<TimeSpan> OnPingTimeout;
        event Action PingSent;
    }
}
