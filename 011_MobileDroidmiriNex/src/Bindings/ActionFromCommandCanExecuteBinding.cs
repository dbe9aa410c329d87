/*
 * Keeps a view in step with whether a bound command can execute, by passing that flag to a
 * caller-supplied action. Binding a command detaches the handler from the previous command,
 * attaches it to the new one and calls the action at once. Later CanExecuteChanged events call the
 * action again. Dispose detaches the handler and drops the action.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class ActionFromCommandCanExecuteBinding<TTarget>
        : MvxAndroidTargetBinding< TTarget, IMobileCommand> where TTarget : View
    {
        private Action<TTarget, bool> _action;
        private IMobileCommand _command;

        public ActionFromCommandCanExecuteBinding(TTarget target, Action<TTarget, bool> action)
            :base(target)
        {
            _action = action;
        }

        protected override void SetValueImpl(TTarget target, IMobileCommand value)
        {
            // Detaching first stops the replaced command from still calling back into this
            // binding.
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

        private void OnCanExecuteChanged(object sender, EventArgs args)
        {
            // The event carries no view, so the bound Target is passed. After Dispose the action
            // is null, and nothing runs.
            _action?.Invoke(Target, CanExecuteCommand());
        }
        
        private void UpdateVisibility(TTarget view)
        {
            _action?.Invoke(view, CanExecuteCommand());
        }

        private bool CanExecuteCommand()
        {
            return _command != null && _command.CanExecute();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                TryToUnsubscribeFromCommand();
                _action = null;
            }
            base.Dispose(isDisposing);
        }
    }
}
