using Core.Container.Registration;

namespace Core.Container.Extensions;

internal static class ContainerExtensions
{
    /// <summary>
    /// The EmptyRegistrationException that caused the exception, itself or an inner one; null if none.
    /// </summary>
    public static EmptyRegistrationException GetEmptyRegistrationException(this Exception exception)
    {
        for (var current = exception; current != null; current = current.InnerException)
            if (current is EmptyRegistrationException emptyRegistrationException)
                return emptyRegistrationException;

        return null;
    }

    public static string JoinToString<T>(this IEnumerable<T> items, string separator) => string.Join(separator, items);
}
