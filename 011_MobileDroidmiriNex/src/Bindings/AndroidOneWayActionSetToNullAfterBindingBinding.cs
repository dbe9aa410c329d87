using System;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// On dispose the action is called once more with null (the default value), so the target can let go of the bound
    /// value.
    /// </summary>
    public sealed class AndroidOneWayActionSetToNullAfterBindingBinding<TTarget, TValue> : AndroidOneWayActionBinding<TTarget, TValue>
        where TTarget : class, IJavaObject
    {
        public AndroidOneWayActionSetToNullAfterBindingBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target, action)
        {
        }
        
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Runs before base disposal, while Target is still available; SetValue still skips
                // a disposed target.
                SetValue(default);
            }

            base.Dispose(isDisposing);
        }
    }
}
