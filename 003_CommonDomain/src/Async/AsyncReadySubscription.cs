/*
 * Gives a task that finishes when a ready-status provider reports ready. WaitForReady is the only
 * entry point: it settles the simple cases itself and creates a subscription only when waiting is
 * needed. The subscription listens for IsReadyChanged and for the token, and removes both hooks on
 * whichever comes first.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Common.Domain.Async
{
    public class AsyncReadySubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly IReadyStatusProvider _readyStatusProvider;

        private readonly TaskCompletionSource<object> _taskCompletionSource =
            new TaskCompletionSource<object>();

        private AsyncReadySubscription(IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken)
        {
            _readyStatusProvider = readyStatusProvider;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);
            _readyStatusProvider.IsReadyChanged += CheckForCompletion;
        }

        private Task Task => _taskCompletionSource.Task;

        public static Task WaitForReady(IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken)
        {
            // An already canceled token throws here, synchronously, rather than returning a
            // canceled task.
            if (cancellationToken.IsCancellationRequested)
                throw new TaskCanceledException();

            // The subscription does not check IsReady when it is built, since this branch has just
            // found it false.
            if (!readyStatusProvider.IsReady)
                return new AsyncReadySubscription(readyStatusProvider, cancellationToken).Task;

            return Task.CompletedTask;
        }

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        private void CheckForCompletion()
        {
            // Change events can fire while the provider is still not ready; those leave the
            // subscription attached.
            if (!_readyStatusProvider.IsReady)
                return;

            CleanUp();
            _taskCompletionSource.TrySetResult(null);
        }

        private void CleanUp()
        {
            _readyStatusProvider.IsReadyChanged -= CheckForCompletion;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
