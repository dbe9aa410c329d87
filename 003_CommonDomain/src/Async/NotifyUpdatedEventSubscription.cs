/*
 * Turns the next update from an event source into a task, acting itself as the listener on the
 * source's UpdatedEvent. An update completes the task with true, and cancellation of the public
 * token completes it as canceled. Both paths remove the listener and the Canceled handler, and
 * only the first outcome is kept.
 */
using System.Threading.Tasks;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public class NotifyUpdatedEventSubscription : IUpdatedEventListener
    {
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        private readonly INotifyUpdatedEvent _updatedEventSource;

        public NotifyUpdatedEventSubscription(INotifyUpdatedEvent updatedEventSource,
            IPublicCancellationToken cancellationToken)
        {
            _taskCompletionSource = new TaskCompletionSource<bool>();
            _updatedEventSource = updatedEventSource;
            _cancellationToken = cancellationToken;
            _updatedEventSource.UpdatedEvent.AddListener(this, true);
            _cancellationToken.Canceled += CheckForCancellation;
            // Checks at once, so a token that is already canceled when subscribing settles the
            // task immediately.
            CheckForCancellation();
        }

        public Task Task => _taskCompletionSource.Task;

        public void OnUpdated()
        {
            Cleanup();
            _taskCompletionSource.TrySetResult(true);
        }

        private void CheckForCancellation()
        {
            if (!_cancellationToken.IsCanceled)
                return;

            Cleanup();
            _taskCompletionSource.TrySetCanceled();
        }

        private void Cleanup()
        {
            _updatedEventSource.UpdatedEvent.RemoveListener(this);
            _cancellationToken.Canceled -= CheckForCancellation;
        }
    }
}
