/*
 * Thrown when building an instance leads back to building that same instance before the first
 * build has finished.
 */
using Core.Container.Registration;

namespace Core.Container.Storage
{
    public class CircularDependencyException : RuntimeContainerException
    {
        public CircularDependencyException(string message) : base(message)
        {
        }
    }
}
