using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource;

/// <summary>
/// One way to produce a service, for example an instance, a keyed factory or another context.
/// </summary>
public interface IServiceSource
{
    object Resolve(IResolutionContext resolutionContext);
}
