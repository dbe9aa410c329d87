/*
 * Binds an IMobileCommand to the editor action of a TextInputLayout's EditText, one-way by
 * default. OnEditorAction is attached directly to EditorAction in the constructor, and each bound
 * command is stored in _command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed partial class TextInputLayoutActionBinding : MvxAndroidTargetBinding<TextInputLayout, IMobileCommand>
    {
        private IMobileCommand _command;

        public TextInputLayoutActionBinding(TextInputLayout target)
            : base(target)
        {
            // A plain event subscription, so Dispose must detach it; the layout must already have
            // its EditText when the binding is built.
            target.EditText.EditorAction += OnEditorAction;
        }

        public override BindingMode DefaultMode => BindingMode.OneWay;

        protected override void SetValueImpl(TextInputLayout target, IMobileCommand value)
        {
            _command = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                TextInputLayout target = Target;
                if (target != null)
                {
                    target.EditText.EditorAction -= OnEditorAction;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
