/*
 * Binds an IMobileCommand to a TextInputEditText's editor action, one-way by default. SetValueImpl
 * only stores the command in _command. SubscribeToEvents weakly subscribes OnEditorAction to the
 * target's EditorAction event, and Dispose releases that subscription.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Google.Android.Material.TextField;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed partial class TextInputEditTextActionBinding : MvxAndroidTargetBinding<TextInputEditText, IMobileCommand>
    {
        private IMobileCommand _command;
        private IDisposable _editorActionSubscription;

        public TextInputEditTextActionBinding(TextInputEditText target)
            : base(target)
        {
        }

        public override BindingMode DefaultMode => BindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            // With no target the subscription is null, and Dispose then has nothing to release.
            _editorActionSubscription = Target?.WeakSubscribe<TextInputEditText, TextView.EditorActionEventArgs>("EditorAction", OnEditorAction);
        }

        protected override void SetValueImpl(TextInputEditText target, IMobileCommand command)
        {
            _command = command;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _editorActionSubscription?.Dispose();
                _editorActionSubscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
