/*
 * Service source that holds one ready-made object and returns it for every resolve, ignoring the
 * context.
 */
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource;

public class InstanceServiceSource : IServiceSource
{
    private readonly object _instance;

    public InstanceServiceSource(object instance)
    {
        _instance = instance;
    }

    public object Resolve(IResolutionContext resolutionContext)
    {
        return _instance;
    }
}
