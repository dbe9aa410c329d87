/*
 * Runs the bound command when the view is clicked. The click subscription is made once in the
 * constructor and lasts until Dispose, while SetValueImpl only swaps which command it runs. The
 * command itself is never disposed here.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// A target binding for view click, binds to IMobileCommand
    /// </summary>
    public sealed class ClickBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private IDisposable _clickSubscription;
        private IMobileCommand _command;

        public ClickBinding(View view)
            :base(view)
        {
            _clickSubscription = view.WeakSubscribe<View>(nameof(View.Click), OnClick);
        }

        private void OnClick(object sender, EventArgs args)
        {
            // A click is ignored when no command is bound or when the bound command's CanExecute
            // is false.
            if (_command == null || !_command.CanExecute())
            {
                return;
            }
            _command.Execute();
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            _command = value;
        }
        
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _clickSubscription?.Dispose();
                _clickSubscription = null;
            }
            base.Dispose(isDisposing);
        }
    }
}
