/*
 * Wraps a mobile command so that rapid repeat executions are dropped. A stopwatch measures the
 * time since the last execution that went through. The wrapped command's can-execute changes are
 * forwarded, with this wrapper as the sender. Dispose removes that subscription.
 */
using System;
using System.Diagnostics;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    /// <summary>
    /// Runs the wrapped command unless it ran less than the minimal interval ago; can-execute and
    /// its changes are the wrapped command's.
    /// </summary>
    public sealed class SkipQuickClickCommand : IMobileCommand, IDisposable
    {
        private readonly IMobileCommand _command;
        private readonly TimeSpan _minimalInterval;
        /// <summary>
        /// The stopwatch is not running until the first execution, and it is never stopped.
        /// </summary>
        private readonly Stopwatch _sinceLastExecution = new Stopwatch();

        public SkipQuickClickCommand(IMobileCommand command, TimeSpan minimalInterval)
        {
            _command = command;
            _minimalInterval = minimalInterval;
            _command.CanExecuteChanged += OnCanExecuteChanged;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute() => _command.CanExecute();

        public void Execute()
        {
            // The first call always runs, because the stopwatch is not running yet. Example with
            // 500 ms: a tap at 0 runs, a tap at 300 ms is dropped without restarting the timer,
            // and a tap at 600 ms runs.
            if (_sinceLastExecution.IsRunning && _sinceLastExecution.Elapsed < _minimalInterval)
            {
                return;
            }

            // Restarting before Execute means a command that throws still starts the interval.
            _sinceLastExecution.Restart();
            // CanExecute is not checked here; that is left to the caller.
            _command.Execute();
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            CanExecuteChanged?.Invoke(this, e);
        }

        public void Dispose()
        {
            _command.CanExecuteChanged -= OnCanExecuteChanged;
        }
    }
}
