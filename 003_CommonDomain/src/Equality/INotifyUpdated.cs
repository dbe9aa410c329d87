/*
 * Exposes a parameterless Updated event that subscribers can listen to.
 */
using System;

namespace Common.Domain.Equality
{
    public interface INotifyUpdated
    {
        event Action Updated;
    }
}
