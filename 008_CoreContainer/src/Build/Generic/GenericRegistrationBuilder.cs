/*
 * Registers an open generic implementation under one or more open generic service types, after
 * checking that the implementation really has each service. With stores the implementation and its
 * registration source. Each later As call validates one service type and adds one registration to
 * the container prototype, so With must come first.
 */
using Core.Container.Registration.ServiceSource.Dynamic;

namespace Core.Container.Build.Generic;

/// <summary>
/// Adds an open generic registration under each open service type named by As.
/// </summary>
public class GenericRegistrationBuilder : IGenericRegistrationBuilder
{
    private readonly IContainerPrototype _containerPrototype;
    private Type _openGenericType;
    private IDynamicRegistrationSource _registrationSource;

    public GenericRegistrationBuilder(IContainerPrototype containerPrototype) => _containerPrototype = containerPrototype;

    public IGenericRegistrationBuilder With(Type openGenericType, IDynamicRegistrationSource registrationSource)
    {
        _openGenericType = openGenericType;
        _registrationSource = registrationSource;
        return this;
    }

    public IGenericRegistrationBuilder As(Type openGenericServiceType)
    {
        // The check passes when the type is the service itself, or when an interface or base class
        // built from the same generic definition appears; for class Repo<T> : IRepo<T>,
        // As(typeof(IRepo<>)) passes while As(typeof(IList<>)) throws.
        var implemented = _openGenericType == openGenericServiceType ||
                          _openGenericType.GetInterfaces().Concat(BaseTypes(_openGenericType))
                              .Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == openGenericServiceType);
        if (!implemented)
            throw new InvalidRegistrationException(_openGenericType.FullName + " must implement " + openGenericServiceType.FullName);

        _containerPrototype.AddOpenGenericRegistrationSource(openGenericServiceType, _registrationSource);
        return this;
    }

    private static IEnumerable<Type> BaseTypes(Type type)
    {
        // Walks every ancestor up to object, so a service implemented by a grandparent class is
        // found too.
        for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
            yield return baseType;
    }
}
