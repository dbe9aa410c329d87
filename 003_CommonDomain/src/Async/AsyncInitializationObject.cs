/*
 * Runs a subclass's asynchronous initialization at most once per instance and caches the task, so
 * every caller of Initialize awaits the same work. IsInitialized turns true only after that work
 * finishes without throwing.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public abstract class AsyncInitializationObject : IAsyncInitializationObject
    {
        private Task _initialization;
        public bool IsInitialized { get; private set; }

        public Task Initialize(IPublicCancellationToken cancellationToken)
        {
            // Only the first call's token reaches InitializeAsync. Later calls get the cached
            // task, even a faulted or canceled one, and never retry.
            return _initialization ?? (_initialization = InternalInitializeAsync(cancellationToken));
        }

        private async Task InternalInitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await InitializeAsync(cancellationToken);
            IsInitialized = true;
        }

        protected virtual Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            cancellationToken.SystemThreadingToken.ThrowIfCancellationRequested();
            return Task.FromResult((object) null);
        }
    }
}
