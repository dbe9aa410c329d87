using System;
using Android.Text;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Binds a text view's text. An edit text also reports what the user types, so it binds two-way
    /// by default; a plain text view only shows the value.
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding<TextView, string>
    {
        private readonly bool _isEditText;
        private IDisposable _subscription;

        public MvxTextViewTextTargetBinding(TextView target)
            : base(target)
        {
            _isEditText = target is EditText;
        }

        public override BindingMode DefaultMode => _isEditText ? BindingMode.TwoWay : BindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            var target = Target;
            if (target == null || !_isEditText)
            {
                return;
            }

            _subscription = target.WeakSubscribe<TextView, AfterTextChangedEventArgs>(nameof(TextView.AfterTextChanged), OnAfterTextChanged);
        }

        protected override void SetValueImpl(TextView target, string value)
        {
            // The same text is not set again, so an edit text keeps its cursor while the user types.
            if (target.Text == (value ?? string.Empty))
            {
                return;
            }

            target.Text = value;
        }

        private void OnAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            FireValueChanged(Target?.Text);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _subscription?.Dispose();
                _subscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
