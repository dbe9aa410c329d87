/*
 * Forwards Value, InvalidatedEvent and Invalidated subscriptions to the decorated source. Dispose
 * is empty, so disposing this wrapper never reaches the decorated source.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.Domain.ValueSources
{
    public class ValueSourcePerDependencyDecorator<TValue> : IValueSourcePerDependency<TValue>
    {
        private readonly IValueSource<TValue> _decoratedValueSource;

        public ValueSourcePerDependencyDecorator(IValueSource<TValue> decoratedValueSource)
        {
            _decoratedValueSource = decoratedValueSource;
        }

        public TValue Value => _decoratedValueSource.Value;

        public IEvent<IInvalidatedEventListener> InvalidatedEvent => _decoratedValueSource.InvalidatedEvent;

        /// <summary>
        /// Handlers attach directly to the inner source's event, so removal works only with the
        /// same delegate that was added.
        /// </summary>
        public event Action Invalidated
        {
            add => _decoratedValueSource.Invalidated += value;
            remove { _decoratedValueSource.Invalidated -= value; }
        }

        public void Dispose()
        {
        }
    }
}
