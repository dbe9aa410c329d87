/*
 * Compile-time registration provider with no entries. Every lookup returns the same empty array,
 * so Registry falls through to creating an empty registration.
 */
using Core.Container.Build;

namespace Core.Container.Registry;

internal class EmptyCompileTimeRegistrations : ICompileTimeRegistrations
{
    private readonly SingleThreadComponentRegistration[] _emptyResult;

    public EmptyCompileTimeRegistrations()
    {
        _emptyResult = Array.Empty<SingleThreadComponentRegistration>();
    }

    public SingleThreadComponentRegistration[] GetRegistrations(Type serviceType)
    {
        return _emptyResult;
    }
}
