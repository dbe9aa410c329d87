/*
 * Creates an instance of one type by reflection. The constructor's parameters are matched against
 * any parameters the caller supplied, and the rest are resolved from the container. The
 * constructor is chosen on the first Create, then cached and reused by every later call.
 */
using System.Reflection;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Creation;

/// <summary>
/// Calls the public constructor with the most parameters. Each constructor parameter takes the first
/// unused resolution parameter of a fitting type, in order, else it is resolved from the context.
/// </summary>
public class ReflectionDependencyFactory : IDependencyFactory
{
    private readonly Type _implementorType;
    private Tuple<ConstructorInfo, ParameterInfo[]> _constructor;

    public ReflectionDependencyFactory(Type implementorType) => _implementorType = implementorType;

    public object Create(IComponentContext componentContext)
    {
        if (_constructor == null)
        {
            // OrderByDescending keeps the original order for ties, so among constructors with
            // equal parameter counts the one GetConstructors lists first wins.
            var constructor = _implementorType.GetConstructors().OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault() ?? throw new InvalidOperationException(_implementorType + " has no public constructor");
            _constructor = Tuple.Create(constructor, constructor.GetParameters());
        }

        var (constructorInfo, parameters) = _constructor;

        // Only a ComponentContextWithParameters carries supplied parameters; for any other context
        // every argument is resolved.
        var given = (componentContext as ComponentContextWithParameters)?.ParametersProvider.Parameters;
        var used = given == null ? null : new bool[given.Length];
        var arguments = new object[parameters.Length];
        for (var i = 0; i < parameters.Length; i++)
        {
            var parameterType = parameters[i].ParameterType;
            var index = -1;
            for (var j = 0; given != null && j < given.Length; j++)
            {
                // Matching is by assignability, not equality: for a constructor (object a, string
                // b) given only a string, a takes it and b is then resolved from the context.
                if (!used[j] && parameterType.IsAssignableFrom(given[j].ParameterType))
                {
                    index = j;
                    break;
                }
            }

            if (index >= 0)
            {
                used[index] = true;
                arguments[i] = given[index].Value;
            }
            else
            {
                arguments[i] = componentContext.Resolve(parameterType);
            }
        }

        try
        {
            return constructorInfo.Invoke(arguments);
        }
        catch (TargetInvocationException exception) when (exception.InnerException != null)
        {
            // Rethrows the constructor's own exception with its original stack trace instead of
            // the reflection wrapper; the throw after it is never reached.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            throw;
        }
    }
}
