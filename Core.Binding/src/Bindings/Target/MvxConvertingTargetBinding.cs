namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Target binding that writes values to the view in <see cref="SetValueImpl"/>; values the view
    /// reports while it is being written are not sent back to the source.
    /// </summary>
    public abstract class MvxConvertingTargetBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue> where TTarget : class
    {
        private bool _isUpdatingTarget;

        protected MvxConvertingTargetBinding(TTarget target) : base(target)
        {
        }

        protected override void SetValue(TValue value)
        {
            var target = Target;
            if (target == null || ShouldSkipSetValueForPlatformSpecificReasons(target, value))
            {
                return;
            }

            _isUpdatingTarget = true;
            try
            {
                SetValueImpl(target, value);
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        protected abstract void SetValueImpl(TTarget target, TValue value);

        /// <summary>
        /// Platforms drop writes to views whose native side is already gone.
        /// </summary>
        protected virtual bool ShouldSkipSetValueForPlatformSpecificReasons(TTarget target, TValue value) => false;

        protected override void FireValueChanged(object newValue)
        {
            if (!_isUpdatingTarget)
            {
                base.FireValueChanged(newValue);
            }
        }
    }
}
