/*
 * Runs a callback so that each start cancels the run before it: every StartAsync cancels the
 * current private token, creates a new one and passes its public side to the callback. Start is
 * the fire-and-forget form, Cancel and Dispose cancel the current token, and IsCompleted reflects
 * the latest callback task.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    [Export(InstanceKind.Transient, typeof(ISingularAsyncOperation))]
    public class SingularAsyncOperation : ISingularAsyncOperation
    {
        private readonly Func<object, IPublicCancellationToken, Task> _asyncCallback;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        private Task _lastCallbackTask;
        private IPrivateCancellationToken _privateCancellationToken;

        public SingularAsyncOperation(Func<object, IPublicCancellationToken, Task> asyncCallback,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _asyncCallback = asyncCallback;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            // A token exists from construction, so Cancel or Dispose called before any start still
            // has something to cancel.
            _privateCancellationToken = _privateCancellationTokenFactory.Create();
        }

        /// <summary>
        /// Being async void, this gives the caller no task, so exceptions other than cancellation
        /// do not come back to it.
        /// </summary>
        public async void Start(object state = null)
        {
            await StartAsync(state);
        }

        public void Cancel()
        {
            _privateCancellationToken.TryCancel();
        }

        public bool IsCompleted { get; private set; }

        internal async Task StartAsync(object state = null)
        {
            _privateCancellationToken.TryCancel();
            _privateCancellationToken = _privateCancellationTokenFactory.Create();

            try
            {
                IsCompleted = false;
                _lastCallbackTask = _asyncCallback(state, _privateCancellationToken.PublicToken);
                await _lastCallbackTask;
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // The field is shared, so a superseded run that finishes later reads the newest
                // callback's task here. A canceled or faulted task also counts as completed.
                IsCompleted = _lastCallbackTask?.IsCompleted ?? false;
            }
        }

        public void Dispose()
        {
            _privateCancellationToken.TryCancel();
        }
    }
}
