/*
 * Wraps the Material Components Slider so callers read and write decimal bounds and value while
 * the native widget holds floats. When attached, the control registers itself as the slider's
 * change listener through Java reflection, and it unregisters on detach. Each user-made change is
 * copied into the decimal value and announced through ValueChanged, while values set from code
 * update the native slider without raising the event.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Slider;
using Java.Lang;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.SliderWithOneThumb")]
    public sealed class SliderWithOneThumb : Slider, IBaseOnChangeListener
    {
        /// <summary>
        /// Reflection lookups are resolved once, on first use, and shared by all instances.
        /// </summary>
        private static readonly Lazy<Class> _javaClass = new Lazy<Class>(() => Class.ForName("com.google.android.material.slider.Slider"));
        private static readonly Lazy<Java.Lang.Reflect.Method> _addOnChangeListenerMethod = new Lazy<Java.Lang.Reflect.Method>(() => _javaClass.Value.GetMethod("addOnChangeListener", Class.ForName("com.google.android.material.slider.BaseOnChangeListener")));
        private static readonly Lazy<Java.Lang.Reflect.Method> _removeOnChangeListenerMethod = new Lazy<Java.Lang.Reflect.Method>(() => _javaClass.Value.GetMethod("removeOnChangeListener", Class.ForName("com.google.android.material.slider.BaseOnChangeListener")));

        private decimal _maxValue;
        private decimal _minValue;
        private decimal _value;


        public SliderWithOneThumb(Context context) : base(context) { }


        public SliderWithOneThumb(Context context, IAttributeSet attrs) : base(context, attrs) { }


        public decimal MinValue
        {
            get => _minValue;
            [UsedImplicitly]
            set
            {
                _minValue = value;
                // Bounds are forwarded as float with no equality check, so every assignment
                // reaches the native slider.
                ValueFrom = (float)value;
            }
        }
        public decimal MaxValue
        {
            get => _maxValue;
            [UsedImplicitly]
            set
            {
                _maxValue = value;
                ValueTo = (float)value;
            }
        }
        public decimal Value
        {
            get => _value;
            [UsedImplicitly]
            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;
                // The native slider reports this change with fromUser false, so OnValueChange
                // ignores it and ValueChanged is not raised.
                base.Value = (float)value;
            }
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Called by the native slider for each value change; only user changes reach the cast,
        /// which turns the native float into the new decimal value.
        /// </summary>
        public void OnValueChange(Java.Lang.Object obj, float value, bool fromUser)
        {
            if (!fromUser)
            {
                return;
            }

            _value = (decimal)value;
            ValueChanged.Raise(this);
        }


        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Invokes addOnChangeListener with this control as both the target slider and the
            // listener argument.
            _addOnChangeListenerMethod.Value?.Invoke(this, this);
        }

        protected override void OnDetachedFromWindow()
        {
            _removeOnChangeListenerMethod.Value?.Invoke(this, this);

            base.OnDetachedFromWindow();
        }
    }
}
