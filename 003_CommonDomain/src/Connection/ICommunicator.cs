/*
 * Request sender that also registers typed event handlers, each receiving the event and a string;
 * RegisterCallback returns an IDisposable.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Connection
{
    public interface ICommunicator : IRequestSender, IReadyStatusProviderExtended
    {
        IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler);
        void UnregisterCallback<TEvent>(Action<TEvent, string> handler);
    }
}
