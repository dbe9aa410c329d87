/*
 * Gives a container one place where instance creation events are raised and subscribed to: callers
 * use the Raise methods, and the class passes each call on to the matching event through the Raise
 * extension.
 */
using Core.Container.EventArgs;
using Core.Container.Extensions;

namespace Core.Container.Events;

/// <summary>
/// Carries the instance creation events from every storage of a container to its subscribers.
/// </summary>
public interface IInstanceEventsMediator
{
    event Action<WillCreateInstanceEventArgs> WillCreateInstance;
    event Action<Type> DidCreateInstance;
    void RaiseWillCreateInstance(WillCreateInstanceEventArgs eventArgs);
    void RaiseDidCreateInstance(Type objectType);
}

public class InstanceEventsMediator : IInstanceEventsMediator
{
    public event Action<WillCreateInstanceEventArgs> WillCreateInstance;
    public event Action<Type> DidCreateInstance;

    /// <summary>
    /// Subscribers receive the same args object the caller passed in.
    /// </summary>
    public void RaiseWillCreateInstance(WillCreateInstanceEventArgs eventArgs) => WillCreateInstance.Raise(eventArgs);

    public void RaiseDidCreateInstance(Type objectType) => DidCreateInstance.Raise(objectType);
}
