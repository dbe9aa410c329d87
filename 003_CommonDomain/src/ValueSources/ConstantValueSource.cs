/*
 * Value source whose value is fixed at construction and never changes. Because nothing can change,
 * the Invalidated accessors discard handlers, InvalidatedEvent is never fired here, and Dispose
 * does nothing.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.Domain.ValueSources
{
    public sealed class ConstantValueSource<TValue> : IValueSourcePerDependency<TValue>
    {
        public ConstantValueSource(TValue value)
        {
            Value = value;
        }

        public TValue Value { get; }

        public event Action Invalidated
        {
            // Handlers are dropped, so subscribers are never called and no reference to them is
            // kept.
            add { }
            remove { }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent { get; } = new Event<IInvalidatedEventListener>();

        public void Dispose()
        {
        }
    }

    public static class ConstantValueSource
    {
        /// <summary>
        /// Lets the type argument be inferred, as in ConstantValueSource.From(true).
        /// </summary>
        public static ConstantValueSource<TValue> From<TValue>(TValue value)
        {
            return new ConstantValueSource<TValue>(value);
        }
    }
}
