namespace Core.Container.Registration.ResolutionContext.Parameters;

/// <summary>
/// The parameters given to one resolution, in the order the caller passed them.
/// </summary>
public interface IParametersProvider
{
    Parameter[] Parameters { get; }
}
