/*
 * Exception that records which service type had no source; ThreadSafeComponentRegistration.Resolve
 * throws it when nothing can supply one.
 */
namespace Core.Container.Registration;

public class EmptyRegistrationException : RuntimeContainerException
{
    public EmptyRegistrationException(Type missingService, string message) : base(message)
    {
        MissingService = missingService;
    }

    public Type MissingService { get; }
}
