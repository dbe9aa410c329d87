/*
 * Builds parameter providers from arguments. Each generic overload turns its arguments into
 * Parameter values through Parameter.From and passes them, in order, to a provider that only holds
 * the array.
 */
namespace Core.Container.Registration.ResolutionContext.Parameters;

/// <summary>
/// Wraps the arguments of a factory call into parameters typed by their declared types.
/// </summary>
public static class ParametersProviderFactory
{
    public static IParametersProvider Create(Parameter parameter) => new ParametersProvider(parameter);

    public static IParametersProvider Create(params Parameter[] parameters) => new ParametersProvider(parameters);

    /// <summary>
    /// The parameter takes the generic type, not the runtime type: Create&lt;object&gt;("x") yields
    /// a parameter typed object, which ReflectionDependencyFactory gives to a constructor parameter
    /// of type object but not to one of type string.
    /// </summary>
    public static IParametersProvider Create<T1>(T1 p1) => Create(Parameter.From(p1));

    public static IParametersProvider Create<T1, T2>(T1 p1, T2 p2) => Create(Parameter.From(p1), Parameter.From(p2));

    public static IParametersProvider Create<T1, T2, T3>(T1 p1, T2 p2, T3 p3) =>
        Create(Parameter.From(p1), Parameter.From(p2), Parameter.From(p3));

    public static IParametersProvider Create<T1, T2, T3, T4>(T1 p1, T2 p2, T3 p3, T4 p4) =>
        Create(Parameter.From(p1), Parameter.From(p2), Parameter.From(p3), Parameter.From(p4));

    public static IParametersProvider Create<T1, T2, T3, T4, T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5) =>
        Create(Parameter.From(p1), Parameter.From(p2), Parameter.From(p3), Parameter.From(p4), Parameter.From(p5));

    public static IParametersProvider Create<T1, T2, T3, T4, T5, T6>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6) =>
        Create(Parameter.From(p1), Parameter.From(p2), Parameter.From(p3), Parameter.From(p4), Parameter.From(p5),
            Parameter.From(p6));

    public static IParametersProvider Create<T1, T2, T3, T4, T5, T6, T7>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6,
        T7 p7) =>
        Create(Parameter.From(p1), Parameter.From(p2), Parameter.From(p3), Parameter.From(p4), Parameter.From(p5),
            Parameter.From(p6), Parameter.From(p7));

    private class ParametersProvider : IParametersProvider
    {
        /// <summary>
        /// Keeps the array it is handed without copying, so when a caller passes its own
        /// Parameter[] to Create, later changes to that array show here.
        /// </summary>
        public ParametersProvider(params Parameter[] parameters) => Parameters = parameters;

        public Parameter[] Parameters { get; }
    }
}
