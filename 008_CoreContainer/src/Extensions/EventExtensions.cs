/*
 * Invokes a parameterless or one-argument Action, doing nothing when the handler is null, so
 * callers need no null check.
 */
using System;

namespace Core.Container.Extensions
{
    internal static class EventExtensions
    {
        public static void Raise(this Action handler)
        {
            handler?.Invoke();
        }

        public static void Raise<T>(this Action<T> handler, T parameter)
        {
            handler?.Invoke(parameter);
        }
    }
}
