/*
 * Lets a caller await the moment an ICopyAvailableRequestsStatusReader's status reaches at least a
 * given AvailableStatus. WaitForStatus is the only entry point: it either answers at once or
 * builds a private subscription. The subscription listens to StatusChanged and the cancellation
 * token, and whichever fires first ends the task. Both paths run CleanUp, which drops the event
 * handler and the token registration. Nothing else holds a subscription, so those two delegates
 * keep it alive until it finishes.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Common.Domain.Copy
{
    /// <summary>
    /// Completes a task once the reader's status reaches or passes the awaited level, or cancels it when the
    /// token fires; each instance lives only as long as its pending wait.
    /// </summary>
    public class AsyncRequestStatusSubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly ICopyAvailableRequestsStatusReader _copyAvailableRequestsStatusReader;

        private readonly AvailableStatus _status;

        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        private AsyncRequestStatusSubscription(
            ICopyAvailableRequestsStatusReader copyAvailableRequestsStatusReader,
            AvailableStatus status,
            CancellationToken cancellationToken)
        {
            _copyAvailableRequestsStatusReader = copyAvailableRequestsStatusReader;
            _status = status;

            _copyAvailableRequestsStatusReader.StatusChanged += OnStatusChanged;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);
        }

        private Task Task => _taskCompletionSource.Task;

        public static Task WaitForStatus(
            ICopyAvailableRequestsStatusReader copyAvailableRequestsStatusReader,
            AvailableStatus status,
            CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                // An already cancelled token throws synchronously from WaitForStatus itself,
                // instead of returning a cancelled task.
                throw new TaskCanceledException();
            }

            // A subscription is built only while the status is still below the target. With target
            // 2 and current status 3, the method returns a finished task and subscribes to
            // nothing.
            return
                copyAvailableRequestsStatusReader.Status < status
                    ? new AsyncRequestStatusSubscription(copyAvailableRequestsStatusReader, status, cancellationToken).Task
                    : Task.CompletedTask;
        }

        private void OnStatusChanged()
        {
            // Reaching or jumping past the awaited status completes the wait, matching the entry
            // check.
            if (_copyAvailableRequestsStatusReader.Status < _status)
            {
                return;
            }

            CleanUp();
            // TrySetResult and TrySetCanceled are used so that a late second signal, after the
            // task has ended, does nothing and does not throw.
            _taskCompletionSource.TrySetResult(null);
        }

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        private void CleanUp()
        {
            _copyAvailableRequestsStatusReader.StatusChanged -= OnStatusChanged;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
