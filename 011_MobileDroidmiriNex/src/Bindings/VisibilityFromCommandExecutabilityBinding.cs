/*
 * Shows or hides a view according to whether the bound IMobileCommand can execute, converting the
 * CanExecute result with ToViewState. Unlike the weakly subscribed bindings, it attaches to
 * CanExecuteChanged directly. TryToUnsubscribeFromCommand therefore detaches from the old command
 * in SetValueImpl and again in Dispose.
 */
using Android.Views;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Extensions;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class VisibilityFromCommandExecutabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly View _view;

        private IMobileCommand _command;

        public VisibilityFromCommandExecutabilityBinding(View view)
            : base(view)
        {
            _view = view;
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // Must run before _command is overwritten, since it detaches using the stored command.
            TryToUnsubscribeFromCommand();
            _command = value;

            if (_command != null)
            {
                _command.CanExecuteChanged += OnCanExecuteChanged;
            }

            UpdateVisibility(target);
        }

        private void TryToUnsubscribeFromCommand()
        {
            if (_command == null)
            {
                return;
            }

            _command.CanExecuteChanged -= OnCanExecuteChanged;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            // Updates the view captured in the constructor, since the event itself carries no
            // target.
            UpdateVisibility(_view);
        }

        private void UpdateVisibility(View view)
        {
            view.Visibility = CanExecuteCommand().ToViewState();
        }

        private bool CanExecuteCommand()
        {
            // A null command counts as not executable.
            return _command != null && _command.CanExecute();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                TryToUnsubscribeFromCommand();
            }

            base.Dispose(isDisposing);
        }
    }
}
