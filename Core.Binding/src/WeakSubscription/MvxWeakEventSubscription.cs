/*
 * Puts a delegate bound to this object on a source's event and forwards each raise to the
 * subscriber's method. The source and the handler's owner are held only through weak references.
 * The source's event keeps this object alive, but not the handler's owner. If the event fires
 * after the owner was collected, the subscription removes itself instead of calling. Dispose
 * removes it too, once, if the source still lives.
 */
using System;
using System.Reflection;

namespace Core.Binding.WeakSubscription
{
    /// <summary>
    /// Subscribes to an event without letting the event source keep the handler's owner alive:
    /// the owner is held weakly, and the subscription removes itself once the owner is gone.
    /// </summary>
    public class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable where TSource : class
    {
        /// <summary>
        /// OnSourceEvent takes (object, TEventArgs), so an event whose delegate type is
        /// incompatible makes CreateDelegate throw.
        /// </summary>
        private static readonly MethodInfo OnSourceEventMethod =
            typeof(MvxWeakEventSubscription<TSource, TEventArgs>).GetMethod(nameof(OnSourceEvent), BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly WeakReference<TSource> _source;
        private readonly WeakReference _handlerOwner;
        private readonly MethodInfo _handlerMethod;
        private readonly EventInfo _eventInfo;
        /// <summary>
        /// Null once disposed, so a second Dispose does nothing.
        /// </summary>
        private Delegate _ourEventHandler;

        public MvxWeakEventSubscription(TSource source, string sourceEventName, EventHandler<TEventArgs> targetEventHandler)
            : this(source, FindEvent(source, sourceEventName), (Delegate)targetEventHandler)
        {
        }

        public MvxWeakEventSubscription(TSource source, EventInfo sourceEventInfo, EventHandler<TEventArgs> targetEventHandler)
            : this(source, sourceEventInfo, (Delegate)targetEventHandler)
        {
        }

        internal MvxWeakEventSubscription(TSource source, EventInfo sourceEventInfo, Delegate targetEventHandler)
        {
            _source = new WeakReference<TSource>(source ?? throw new ArgumentNullException(nameof(source)));
            _eventInfo = sourceEventInfo;
            // A static handler has a null Target, so this weak reference is empty from the start.
            _handlerOwner = new WeakReference(targetEventHandler.Target);
            _handlerMethod = targetEventHandler.Method;
            _ourEventHandler = CreateEventHandler();
            // CreateEventHandler is virtual and called here, so an override runs before a derived
            // constructor's body.
            _eventInfo.AddEventHandler(source, _ourEventHandler);
        }

        internal static EventInfo FindEvent(TSource source, string eventName)
        {
            // The runtime type is tried first, so an event declared only on the concrete class is
            // found even when TSource is an interface.
            return source?.GetType().GetEvent(eventName) ?? typeof(TSource).GetEvent(eventName)
                ?? throw new ArgumentException($"{typeof(TSource).Name} has no event {eventName}", nameof(eventName));
        }

        /// <summary>
        /// The owner of the subscribed handler, or null once it is gone.
        /// </summary>
        protected virtual object GetTargetObject()
        {
            return _handlerOwner.Target;
        }

        /// <summary>
        /// The delegate put on the source's event; it has the event's own delegate type.
        /// </summary>
        protected virtual Delegate CreateEventHandler()
        {
            return Delegate.CreateDelegate(_eventInfo.EventHandlerType, this, OnSourceEventMethod);
        }

        protected void OnSourceEvent(object sender, TEventArgs e)
        {
            var target = GetTargetObject();
            // A static method needs no owner, so only an instance handler whose owner was
            // collected ends the subscription; that raise is dropped.
            if (target == null && !_handlerMethod.IsStatic)
            {
                Dispose();
                return;
            }

            _handlerMethod.Invoke(target, new object[] { sender, e });
        }

        public void Dispose()
        {
            if (_ourEventHandler == null)
            {
                return;
            }

            // A collected source needs no unsubscribing; the handler is cleared anyway.
            if (_source.TryGetTarget(out var source))
            {
                _eventInfo.RemoveEventHandler(source, _ourEventHandler);
            }
            _ourEventHandler = null;
        }
    }
}
