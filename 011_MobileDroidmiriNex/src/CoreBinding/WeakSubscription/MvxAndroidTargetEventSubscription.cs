/*
 * Weak event subscription that treats an Android-backed target whose native handle has been
 * released as gone, so events are not delivered to it.
 */
using System;
using System.Reflection;
using Android.Runtime;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.CoreBinding.WeakSubscription
{
    public class MvxAndroidTargetEventSubscription<TSource, TEventArgs> : MvxWeakEventSubscription<TSource, TEventArgs>
        where TSource : class
    {
        public MvxAndroidTargetEventSubscription(
            TSource source,
            string sourceEventName,
            EventHandler<TEventArgs> targetEventHandler) : base(source, sourceEventName, targetEventHandler)
        {
        }

        public MvxAndroidTargetEventSubscription(
            TSource source,
            EventInfo sourceEventInfo,
            EventHandler<TEventArgs> targetEventHandler) : base(source, sourceEventInfo, targetEventHandler)
        {
        }

        protected override object GetTargetObject()
        {
            var target = base.GetTargetObject();
            var javaObject = target as IJavaObject;
            // Non-Java targets give a null Handle here, which never equals IntPtr.Zero, so they
            // pass through unchanged.
            if (javaObject?.Handle == IntPtr.Zero)
            {
                return null;
            }

            return target;
        }

        protected override Delegate CreateEventHandler()
        {
            // Wraps the base OnSourceEvent in a strongly typed EventHandler matching the
            // subscribed event's signature.
            return new EventHandler<TEventArgs>(OnSourceEvent);
        }
    }
}
