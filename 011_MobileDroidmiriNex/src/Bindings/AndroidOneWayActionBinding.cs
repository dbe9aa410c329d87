/*
 * Forwards each value pushed from the source to a caller-supplied action, together with the target
 * object, in one direction only. A value is dropped when the target is gone or when the
 * IsDisposedByAndroid extension reports its Java side as disposed. As a result, the action only
 * ever receives a live target.
 */
using System;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Extensions;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Bindings
{
    public class AndroidOneWayActionBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue>
        where TTarget : class, IJavaObject
    {
        private readonly Action<TTarget, TValue> _action;

        public AndroidOneWayActionBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target)
        {
            _action = action;
        }

        public override BindingMode DefaultMode => BindingMode.OneWay;

        protected override void SetValue(TValue value)
        {
            var target = Target;
            if (target is null)
            {
                return;
            }

            if (target.IsDisposedByAndroid())
            {
                return;
            }
            
            _action.Invoke(target, value);
        }
    }
}
