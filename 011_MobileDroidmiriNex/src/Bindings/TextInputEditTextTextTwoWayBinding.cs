/*
 * Two-way text binding for a TextInputEditText. Values from the source are written to Text, and
 * after each edit the current text is reported back through FireValueChanged. Android text
 * watchers also fire when Text is written in code, so a value set from the source is echoed back
 * once.
 */
using System;
using Android.Text;
using Android.Widget;
using Core.Binding.WeakSubscription;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class TextInputEditTextTextTwoWayBinding : MvxAndroidTargetBinding<TextInputEditText, string>
    {
        private IDisposable _subscription;

        public TextInputEditTextTextTwoWayBinding(TextInputEditText target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextInputEditText target, string toSet)
        {
            target.Text = toSet;
        }

        public override void SubscribeToEvents()
        {
            // With no target the subscription stays null, which Dispose tolerates.
            _subscription = Target?.WeakSubscribe<TextView, AfterTextChangedEventArgs>(
                nameof(TextView.AfterTextChanged), EditTextOnAfterTextChanged);
        }

        private void EditTextOnAfterTextChanged(object sender, AfterTextChangedEventArgs e)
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
