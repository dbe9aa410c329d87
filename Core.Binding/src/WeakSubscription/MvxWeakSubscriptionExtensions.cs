using System;
using System.Collections.Specialized;
using Core.Binding.Core;

namespace Core.Binding.WeakSubscription
{
    public static class MvxWeakSubscriptionExtensions
    {
        /// <summary>
        /// Weak subscription to a plain <see cref="EventHandler"/> event named <paramref name="eventName"/>.
        /// </summary>
        public static MvxWeakEventSubscription<TSource, EventArgs> WeakSubscribe<TSource>(this TSource source, string eventName, EventHandler eventHandler)
            where TSource : class
        {
            return new MvxWeakEventSubscription<TSource, EventArgs>(source, MvxWeakEventSubscription<TSource, EventArgs>.FindEvent(source, eventName), eventHandler);
        }

        /// <summary>
        /// Weak subscription to an <see cref="EventHandler{TEventArgs}"/> event named <paramref name="eventName"/>.
        /// </summary>
        public static MvxWeakEventSubscription<TSource, TEventArgs> WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> eventHandler)
            where TSource : class
        {
            return new MvxWeakEventSubscription<TSource, TEventArgs>(source, eventName, eventHandler);
        }

        public static MvxWeakEventSubscription<INotifyCollectionChanged, NotifyCollectionChangedEventArgs> WeakSubscribe(this INotifyCollectionChanged source,
            EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            return new MvxWeakEventSubscription<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>(source, nameof(INotifyCollectionChanged.CollectionChanged), eventHandler);
        }

        /// <summary>
        /// Weak subscription to <see cref="IMobileCommand.CanExecuteChanged"/>: the command does not keep the subscriber alive.
        /// </summary>
        public static MvxWeakEventSubscription<IMobileCommand, EventArgs> WeakSubscribe(this IMobileCommand command, EventHandler<EventArgs> eventHandler)
        {
            return new MvxWeakEventSubscription<IMobileCommand, EventArgs>(command, nameof(IMobileCommand.CanExecuteChanged), eventHandler);
        }
    }
}
