/*
 * Binds a string to the text of a TextInputLayout's EditText, with the binding mode chosen by the
 * caller. SetValueImpl writes the text, and SubscribeToEvents weakly subscribes to
 * AfterTextChanged so that edits are sent back through FireValueChanged. Dispose releases that
 * subscription.
 */
using System;
using Android.Text;
using Android.Widget;
using Core.Binding.Bindings;
using Google.Android.Material.TextField;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TextInputLayoutTextTwoWayBinding : MvxAndroidTargetBinding<TextInputLayout, string>
    {
        private IDisposable _subscription;

        public TextInputLayoutTextTwoWayBinding(TextInputLayout target, BindingMode bindMode)
            : base(target)
        {
            // DefaultMode is getter-only, so the mode given here stays fixed for the binding's
            // lifetime.
            DefaultMode = bindMode;
        }

        public override BindingMode DefaultMode { get; }

        protected override void SetValueImpl(TextInputLayout target, string toSet)
        {
            target.EditText.Text = toSet;
        }

        public override void SubscribeToEvents()
        {
            // A missing target or EditText leaves the binding without a subscription.
            var editText = Target?.EditText;
            if (editText == null)
            {
                return;
            }

            _subscription = editText.WeakSubscribe<TextView, AfterTextChangedEventArgs>("AfterTextChanged", EditTextOnAfterTextChanged);
        }

        private void EditTextOnAfterTextChanged(
            object sender,
            AfterTextChangedEventArgs e)
        {
            FireValueChanged(Target?.EditText.Text);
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
