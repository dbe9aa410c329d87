/*
 * Creates a memento instance for a type given at runtime and returns it as object.
 */
using System;

namespace Common.Domain.Persistence.Initialization
{
    public interface IMementoFactory
    {
        object Create(Type type);
    }
}
