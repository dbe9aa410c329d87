/*
 * Exposes a task that completes on the first Updated event raised after construction, or is
 * canceled through the token. Either path unhooks the event and disposes the registration, and
 * only the first outcome is kept.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Equality;

namespace Common.Domain.Async
{
    public class AsyncUpdatedSubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly INotifyUpdated _notifyUpdatedItem;

        private readonly TaskCompletionSource<object> _taskCompletionSource =
            new TaskCompletionSource<object>();

        public AsyncUpdatedSubscription(INotifyUpdated notifyUpdatedItem, CancellationToken cancellationToken)
        {
            _notifyUpdatedItem = notifyUpdatedItem;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);
            // There is no initial check: only an update that happens after subscribing counts.
            _notifyUpdatedItem.Updated += OnItemUpdated;
        }

        public Task Task => _taskCompletionSource.Task;

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        private void OnItemUpdated()
        {
            // Any update completes the task; nothing about the item is inspected.
            CleanUp();
            _taskCompletionSource.TrySetResult(null);
        }

        private void CleanUp()
        {
            _notifyUpdatedItem.Updated -= OnItemUpdated;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
