/*
 * Holds a settable value. SetValue with an unequal value runs the before-change hook, stores the
 * value, runs the after-change hook, then notifies the Invalidated actions first and the
 * InvalidatedEvent listeners second.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public class VariableValueSource<TValue> : IVariableValueSource<TValue>
    {
        /// <summary>
        /// A delegate added twice is called twice, and each Remove takes off one copy.
        /// </summary>
        private readonly List<Action> _invalidatedListeners = new();
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent;
        private TValue _value;

        public VariableValueSource(TValue initialValue = default, ThreadKind threadKind = ThreadKind.Default)
        {
            _value = initialValue;
            _invalidatedEvent = new Event<IInvalidatedEventListener>(threadKind, true);
        }

        public event Action Invalidated
        {
            add => _invalidatedListeners.Add(value);
            remove => _invalidatedListeners.Remove(value);
        }

        public TValue Value
        {
            get => _value;
            private set
            {
                // Static object.Equals handles null. Setting an equal value runs neither the hooks
                // nor any notification.
                if (Equals(_value, value))
                    return;

                // The before hook still sees the old value and the after hook sees the new one;
                // both run before any subscriber is notified.
                OnBeforeValueChange();
                _value = value;
                OnAfterValueChange();
                RaiseInvalidated();
            }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;

        public void SetValue(TValue value) => Value = value;

        protected virtual void RaiseInvalidated()
        {
            // ToArray copies the list first, so a handler can subscribe or unsubscribe during
            // notification without changing the list being walked.
            _invalidatedListeners.ToArray().ForEach(listener => { listener.Invoke(); });
            _invalidatedEvent.ForEachListener(l => { l.OnInvalidated(); });
        }

        protected virtual void OnBeforeValueChange()
        {
        }

        protected virtual void OnAfterValueChange()
        {
        }
    }
}
