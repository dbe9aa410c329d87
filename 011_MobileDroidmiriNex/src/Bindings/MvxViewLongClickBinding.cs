/*
 * One-way binding of a command to a view's long click. The bound value is only stored, and the
 * weak long-click subscription made in the constructor runs it when the command allows.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command on a long click; the long click is handled only when the command ran.
    /// </summary>
    public sealed class MvxViewLongClickBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private IDisposable _longClickSubscription;
        private IMobileCommand _command;

        public MvxViewLongClickBinding(View view)
            : base(view)
        {
            _longClickSubscription = view.WeakSubscribe<View, View.LongClickEventArgs>(nameof(View.LongClick), OnLongClick);
        }

        private void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            var command = _command;
            // The click is left unhandled when there is no command or it cannot run now, so the
            // view's other long-click handling goes ahead.
            if (command == null || !command.CanExecute())
            {
                e.Handled = false;
                return;
            }

            command.Execute();
            e.Handled = true;
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // A new command takes effect on the next long click, and null disables the handling.
            _command = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _longClickSubscription?.Dispose();
                _longClickSubscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
