/*
 * Extension method that subscribes to an event by name through the Android-aware weak
 * subscription, returning it so the caller can keep it alive.
 */
using System;
using System.Runtime.CompilerServices;

namespace Mobile.Droid.miriNex.CoreBinding.WeakSubscription
{
    public static class MvxAndroidWeakSubscriptionExtensionMethods
    {
        public static MvxAndroidTargetEventSubscription<TSource, TEventArgs> WeakSubscribe<TSource, TEventArgs>(
            this TSource source,
            string eventName,
            EventHandler<TEventArgs> eventHandler)
            where TSource : class
        {
            return new MvxAndroidTargetEventSubscription<TSource, TEventArgs>(source, eventName, eventHandler);
        }
    }
}
