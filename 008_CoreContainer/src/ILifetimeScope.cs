namespace Core.Container;

/// <summary>
/// A component context that owns what it creates per scope and disposes it, and its child scopes, on Dispose.
/// </summary>
public interface ILifetimeScope : IComponentContext, IDisposable
{
    ILifetimeScope BeginLifetimeScope();
    bool IsDisposed { get; }
    event Action<ILifetimeScope> Disposed;
}
