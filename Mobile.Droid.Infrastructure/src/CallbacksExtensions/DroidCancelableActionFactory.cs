/*
 * Wraps an action together with a token and a task. A registration on the token cancels the task.
 * ExecuteIfNotCanceled runs the action only while neither the token nor the task has finished,
 * then completes the task with success or with the action's exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Callbacks;

namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
    /// <summary>
    /// Actions handed to Android callbacks: the task completes when the action has run, and is
    /// cancelled when the token was cancelled first (the action then never runs).
    /// </summary>
    public class DroidCancelableActionFactory : ICancelableActionFactory
    {
        public ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken)
        {
            return new CancelableAction(action, cancellationToken);
        }

        private sealed class CancelableAction : ICancelableActionWithTask
        {
            private readonly CancellationToken _cancellationToken;
            /// <summary>
            /// RunContinuationsAsynchronously keeps awaiting code from running inline on the thread
            /// that completes the task, such as the Android callback or the thread calling Cancel.
            /// </summary>
            private readonly TaskCompletionSource<object> _completion = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

            public CancelableAction(Action action, CancellationToken cancellationToken)
            {
                Action = action;
                _cancellationToken = cancellationToken;
                // If the token is already cancelled, Register runs the callback at once, so the
                // task starts out cancelled and the action never runs.
                cancellationToken.Register(() => _completion.TrySetCanceled(cancellationToken));
            }

            public Task Task => _completion.Task;

            public Action Action { get; }

            public void ExecuteIfNotCanceled()
            {
                // IsCompleted is true after cancellation and after an earlier run, so a repeated
                // call returns here without running the action again.
                if (_cancellationToken.IsCancellationRequested || _completion.Task.IsCompleted)
                {
                    return;
                }

                try
                {
                    Action();
                    _completion.TrySetResult(null);
                }
                catch (Exception exception)
                {
                    // The exception is stored on the task for awaiting code and is also rethrown
                    // to the code that invoked the callback.
                    _completion.TrySetException(exception);
                    throw;
                }
            }
        }
    }
}
