/*
 * Base for the Android bindings here. It extends the converting target binding with a rule that
 * reports a value set should be skipped whenever IsDisposedByAndroid says the target is disposed.
 */
using Core.Binding.Bindings.Target;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxConvertingTargetBinding<TTarget, TValue>
        where TTarget : class
    {
        protected MvxAndroidTargetBinding(TTarget target)
            : base(target)
        {
        }

        protected override bool ShouldSkipSetValueForPlatformSpecificReasons(TTarget target, TValue value) => target.IsDisposedByAndroid();
    }
}
