using System.Reflection;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;
using Core.Container.Validation;

namespace Core.Container.Registry;

/// <summary>
/// Compile-time registrations read from the [Export] attributes of the given types. A request for
/// any service of an exported type registers all of its services, sharing one instance key.
/// </summary>
public class ExportedTypesRegistrations : ICompileTimeRegistrations
{
    private readonly Dictionary<Type, (Type[] Services, IServiceSource Source)> _exports = new();

    public ExportedTypesRegistrations(IEnumerable<Type> types)
    {
        var allTypes = types.ToArray();
        RegistrationsValidator.ThrowExceptionIfNotValid(allTypes);
        foreach (var type in allTypes)
        {
            var export = type.GetCustomAttribute<ExportAttribute>(false);
            if (export == null)
                continue;

            // A lifetime attribute on the class decides over the kind given to [Export].
            var instanceKind = type.IsDefined(typeof(InstancePerDependencyAttribute), false) ? InstanceKind.PerDependency
                : type.IsDefined(typeof(InstancePerApplicationAttribute), false) ? InstanceKind.Single
                : export.InstanceKind;
            var owned = instanceKind == InstanceKind.PerDependency ? Owned.Externally : Owned.ByContainer;
            var source = new KeyedInstanceServiceSource(
                InstanceKey.CreateRuntimeKey(instanceKind, owned, type, export.FeatureKey),
                new ReflectionDependencyFactory(type));
            foreach (var service in export.Services)
                _exports[service] = (export.Services, source);
        }
    }

    public SingleThreadComponentRegistration[] GetRegistrations(Type serviceType)
    {
        if (!_exports.TryGetValue(serviceType, out var export))
            return System.Array.Empty<SingleThreadComponentRegistration>();

        return export.Services.Select(service =>
        {
            var registration = new SingleThreadComponentRegistration(service);
            registration.Add(export.Source);
            return registration;
        }).ToArray();
    }
}
