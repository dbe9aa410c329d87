/*
 * Produces a task that completes when a value source holds a given value, rechecking on each
 * Invalidated event, or is canceled through the public token. Either outcome detaches both
 * handlers, and only the first outcome is kept.
 */
using System.Threading.Tasks;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public class ValueSourceValueSubscription<T>
    {
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        private readonly IValueSource<T> _valueSource;
        private readonly T _waitingValue;

        public ValueSourceValueSubscription(IValueSource<T> valueSource, T waitingValue,
            IPublicCancellationToken cancellationToken)
        {
            _valueSource = valueSource;
            _waitingValue = waitingValue;
            _cancellationToken = cancellationToken;
            _taskCompletionSource = new TaskCompletionSource<bool>();
            _valueSource.Invalidated += CheckForWaitingValue;
            _cancellationToken.Canceled += CheckForCancellation;
            // Cancellation is checked before the value, so a token that is already canceled wins
            // even if the value already matches.
            CheckForCancellation();
            CheckForWaitingValue();
        }

        public Task Task => _taskCompletionSource.Task;

        private void CheckForCancellation()
        {
            if (!_cancellationToken.IsCanceled)
                return;

            Cleanup();
            _taskCompletionSource.TrySetCanceled();
        }

        private void CheckForWaitingValue()
        {
            // This uses the static object Equals, so two nulls match. For example, with T as int,
            // waiting for 0 completes at once when Value is already 0.
            if (!Equals(_valueSource.Value, _waitingValue))
                return;

            Cleanup();
            _taskCompletionSource.TrySetResult(true);
        }

        private void Cleanup()
        {
            _valueSource.Invalidated -= CheckForWaitingValue;
            _cancellationToken.Canceled -= CheckForCancellation;
        }
    }
}
