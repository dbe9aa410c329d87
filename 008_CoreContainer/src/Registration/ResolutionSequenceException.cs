/*
 * Exception that gathers the chain of service types being resolved when a failure happens, storing
 * them innermost first and printing them outermost first.
 */
using Core.Container.Extensions;

namespace Core.Container.Registration;

public class ResolutionSequenceException : RuntimeContainerException
{
    /// <summary>
    /// The failing type is added first, then each enclosing Resolve appends its own type as the
    /// exception unwinds.
    /// </summary>
    public List<Type> ResolvedTypesReversedSequence { get; } = new();

    public ResolutionSequenceException(string message, Exception innerException) : base(message, innerException)
    {

    }

    public override string ToString()
    {
        // Example: A needs B, and B fails, so the list holds [B, A], which prints as "A -> B".
        var join = ResolvedTypesReversedSequence.AsEnumerable().Reverse().JoinToString(" -> ");
        return $"Resolution sequence error. Can not resolve: {join} \n" + base.ToString();
    }
}
