/*
 * Turns a loading-status provider into a task that completes once the provider reports it is no
 * longer loading, or is canceled through the given token. Both paths detach the event handler and
 * dispose the token registration before settling the task. Because the Try setters are used, only
 * the first outcome is kept.
 */
using Common.Domain.Repositories;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public class AsyncLoadingSubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly ILoadingStatusProvider _loadingStatusProvider;

        private readonly TaskCompletionSource<object> _taskCompletionSource =
            new TaskCompletionSource<object>();

        public AsyncLoadingSubscription(ILoadingStatusProvider loadingStatusProvider, CancellationToken cancellationToken)
        {
            _loadingStatusProvider = loadingStatusProvider;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);
            _loadingStatusProvider.IsLoadingChanged += OnIsLoadingChanged;
            // Checks right away, so a provider that is already idle completes the task without
            // waiting for a change event.
            OnIsLoadingChanged();
        }

        public Task Task => _taskCompletionSource.Task;

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        private void OnIsLoadingChanged()
        {
            if (_loadingStatusProvider.IsLoading)
                return;

            CleanUp();
            _taskCompletionSource.TrySetResult(null);
        }

        private void CleanUp()
        {
            _loadingStatusProvider.IsLoadingChanged -= OnIsLoadingChanged;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
