using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Set once the main container's services are initialized; work queued before that runs on the
    /// main thread as soon as they are.
    /// </summary>
    public sealed class ServicesInitializedStatus
    {
        public static readonly ServicesInitializedStatus Instance = new ServicesInitializedStatus();

        private readonly TaskCompletionSource<IMainThreadDispatcher> _initialized =
            new TaskCompletionSource<IMainThreadDispatcher>(TaskCreationOptions.RunContinuationsAsynchronously);

        private ServicesInitializedStatus()
        {
        }

        public bool IsInitialized => _initialized.Task.IsCompleted;

        public void SetInitialized(IMainThreadDispatcher mainThreadDispatcher)
        {
            _initialized.TrySetResult(mainThreadDispatcher);
        }

        /// <summary>
        /// The action is dropped when the token is cancelled before it runs.
        /// </summary>
        public async void ExecuteInMainThreadWhenInitialized(Action action, CancellationToken cancellationToken)
        {
            var mainThreadDispatcher = await _initialized.Task.ConfigureAwait(false);
            if (!cancellationToken.IsCancellationRequested)
            {
                _ = mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
            }
        }
    }
}
