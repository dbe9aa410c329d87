/*
 * Base for observable values that must be touched on a single thread kind, which is the UI thread
 * unless given otherwise. Subclasses supply Value and call Invalidate when it changes. Invalidate
 * notifies two separate audiences in a fixed order: first plain Action handlers added through
 * Invalidated, then listener objects registered on InvalidatedEvent. Adding handlers, removing
 * handlers and invalidating all assert the configured thread, so the handler list is never locked.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ValueSources
{
    public abstract class AbstractValueSource<TValue> : MemoryTrackingObject, IValueSource<TValue>
    {
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent;
        /// <summary>
        /// Backing list for the Invalidated event; it is only read or changed after a thread
        /// assertion, which is why a plain List is enough.
        /// </summary>
        private readonly List<Action> _invalidatedListeners = new List<Action>();
        protected readonly ThreadKind ThreadKind;

        protected AbstractValueSource(ThreadKind threadKind = ThreadKind.Ui)
        {
            ThreadKind = threadKind;
            _invalidatedEvent = new Event<IInvalidatedEventListener>(threadKind, true);
        }

        public abstract TValue Value { get; }

        public event Action Invalidated
        {
            add
            {
                // Subscribing from the wrong thread fails here rather than racing with an
                // Invalidate that is iterating the list.
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                _invalidatedListeners.Add(value);
            }
            remove
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                _invalidatedListeners.Remove(value);
            }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;

        protected virtual void Invalidate()
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Handlers are copied with ToArray first, so a handler that unsubscribes itself or
            // adds another while being called changes the list, not the array being walked.
            _invalidatedListeners.ToArray().ForEach(listener => { listener(); });
            _invalidatedEvent.ForEachListener(l => { l.OnInvalidated(); });
        }
    }
}
