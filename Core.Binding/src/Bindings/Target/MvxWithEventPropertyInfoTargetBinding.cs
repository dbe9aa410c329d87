/*
 * Writes a view property by reflection. After SubscribeToEvents, it also listens to the view's
 * event named after the property plus "Changed" and reports the property's value through
 * ValueChanged. The _isUpdatingTarget flag stops the binding from reporting back its own writes,
 * and Dispose detaches the handler if one was attached.
 */
using System;
using System.Reflection;
using Core.Binding.Extensions;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a view property by reflection; when the view has an event named after the property
    /// (<c>TextChanged</c> for <c>Text</c>) the binding also reports the user's changes.
    /// </summary>
    public class MvxWithEventPropertyInfoTargetBinding : MvxTargetBinding
    {
        private readonly PropertyInfo _targetPropertyInfo;
        private Delegate _handler;
        private EventInfo _eventInfo;
        /// <summary>
        /// True only while this binding is writing, so a change event raised from inside the setter
        /// is not reported back as a user change.
        /// </summary>
        private bool _isUpdatingTarget;

        public MvxWithEventPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target)
        {
            _targetPropertyInfo = targetPropertyInfo;
        }

        public override Type TargetType => _targetPropertyInfo.PropertyType;

        public override void SetValue(object value)
        {
            var target = Target;
            // A collected view, a read-only property or a skip chosen by a subclass leaves the
            // view untouched.
            if (target == null || !_targetPropertyInfo.CanWrite || ShouldSkipSetValueForPlatformSpecificReasons(target, value))
            {
                return;
            }

            // Converted to the property's type before the reflection write.
            value = TargetType.MakeSafeValue(value);

            _isUpdatingTarget = true;
            try
            {
                _targetPropertyInfo.SetValue(target, value);
            }
            finally
            {
                // Reset even when the setter throws, or all later user changes would be
                // suppressed.
                _isUpdatingTarget = false;
            }
        }

        /// <summary>
        /// A hook for subclasses; the base class never skips.
        /// </summary>
        protected virtual bool ShouldSkipSetValueForPlatformSpecificReasons(object target, object value) => false;

        public override void SubscribeToEvents()
        {
            var target = Target;
            // For example, Text looks for TextChanged; without that event the binding stays
            // write-only.
            _eventInfo = target?.GetType().GetEvent(_targetPropertyInfo.Name + "Changed");
            if (_eventInfo?.EventHandlerType == null)
            {
                return;
            }

            // Works for EventHandler and EventHandler<T>: both take (object, args).
            var method = typeof(MvxWithEventPropertyInfoTargetBinding).GetMethod(nameof(OnTargetEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            // With throwOnBindFailure false, an incompatible signature (such as value-type
            // arguments) gives null instead of throwing, and then nothing is attached.
            _handler = Delegate.CreateDelegate(_eventInfo.EventHandlerType, this, method, false);
            if (_handler != null)
            {
                _eventInfo.AddEventHandler(target, _handler);
            }
        }

        private void OnTargetEvent(object sender, object args)
        {
            var target = Target;
            if (target != null && !_isUpdatingTarget)
            {
                // The property is read back from the view instead of being taken from the event
                // arguments.
                FireValueChanged(_targetPropertyInfo.GetValue(target));
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            // The handler is null when nothing was ever attached; removal is skipped if the view
            // has already been collected.
            if (isDisposing && _handler != null)
            {
                var target = Target;
                if (target != null)
                {
                    _eventInfo.RemoveEventHandler(target, _handler);
                }
                _handler = null;
            }
            base.Dispose(isDisposing);
        }
    }
}
