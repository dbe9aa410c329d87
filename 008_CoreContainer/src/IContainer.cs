using Core.Container.Build;
using Core.Container.EventArgs;

namespace Core.Container;

/// <summary>
/// The root lifetime scope; Update adds registrations after Build.
/// </summary>
public interface IContainer : ILifetimeScope
{
    void Update(Action<IContainerBuilder> updateAction);
    event Action<WillCreateInstanceEventArgs> WillCreateInstance;
    event Action<Type> DidCreateInstance;
}
