/*
 * Thrown by LifetimeScope when anything is called after the scope was disposed.
 */
using Core.Container.Registration;

namespace Core.Container
{
    public class LifetimeScopeDisposedException : RuntimeContainerException
    {
        public LifetimeScopeDisposedException(string message) : base(message)
        {
        }
    }
}
