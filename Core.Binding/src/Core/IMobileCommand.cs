using System;

namespace Core.Binding.Core
{
    /// <summary>
    /// A view model action that views bind to (clicks, taps): run it, ask whether it can run now,
    /// and hear when that answer changes.
    /// </summary>
    public interface IMobileCommand
    {
        event EventHandler CanExecuteChanged;

        bool CanExecute();

        void Execute();
    }
}
