/*
 * Base of target bindings. It holds the view only through a weak reference, lets subclasses report
 * view-side changes through ValueChanged, and drops all listeners on Dispose. The generic subclass
 * casts the view to its type and turns untyped values into typed ones before calling its typed
 * SetValue.
 */
using System;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Holds the view weakly, so a binding never keeps a closed view alive.
    /// </summary>
    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        private readonly WeakReference<object> _target;

        protected MvxTargetBinding(object target)
        {
            _target = new WeakReference<object>(target);
        }

        /// <summary>
        /// Null once the view has been collected; subclasses check this before touching the view.
        /// </summary>
        protected object Target => _target.TryGetTarget(out var target) ? target : null;

        public abstract Type TargetType { get; }

        /// <summary>
        /// Two-way unless overridden; the event binding reports one-way.
        /// </summary>
        public virtual BindingMode DefaultMode => BindingMode.TwoWay;

        public event Action<object> ValueChanged;

        public abstract void SetValue(object value);

        /// <summary>
        /// Does nothing by default; the property binding hooks the view's change event here.
        /// </summary>
        public virtual void SubscribeToEvents()
        {
        }

        protected virtual void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(newValue);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Removing the listeners means nothing is reported after disposal.
                ValueChanged = null;
            }
        }
    }

    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding where TTarget : class
    {
        protected MvxTargetBinding(TTarget target) : base(target)
        {
        }

        /// <summary>
        /// A collected view stays null after the cast.
        /// </summary>
        protected new TTarget Target => (TTarget)base.Target;

        public override Type TargetType => typeof(TValue);

        /// <summary>
        /// Any value of another type is treated the same way: with TValue int, the string "5"
        /// becomes 0.
        /// </summary>
        public override void SetValue(object value)
        {
            // A broken source path arrives as null; value types then get their default.
            SetValue(value is TValue typed ? typed : default);
        }

        protected abstract void SetValue(TValue value);

        protected void FireValueChanged(TValue newValue)
        {
            base.FireValueChanged(newValue);
        }
    }
}
