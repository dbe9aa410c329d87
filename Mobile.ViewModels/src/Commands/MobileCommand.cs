using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// A view model's command: runs the action when it can execute; RaiseCanExecuteChanged tells
    /// the bound views to ask again.
    /// </summary>
    public sealed class MobileCommand : IMobileCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MobileCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute() => _canExecute?.Invoke() ?? true;

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
