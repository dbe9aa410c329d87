/*
 * Turns status providers, update notifications and value sources into Tasks that finish when the
 * awaited condition is reached, and adds helpers that turn cancellation into either a thrown await
 * or a quiet default result. Most overloads take the framework's IPublicCancellationToken, unwrap
 * its SystemThreadingToken and pass it to a subscription object whose Task is returned. AsTask
 * supplies the cancellation-only task that ContinueInBackgroundWhenCancelled races against the
 * real work.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Async;
using Common.Domain.Equality;
using Common.Domain.Repositories;
using Common.Domain.ValueSources;

namespace Common.Domain.Extensions
{
    public static class AsyncExtensions
    {
        public static Task ReadyAsync(this IReadyStatusProvider readyStatusProvider, System.Threading.CancellationToken cancellationToken)
        {
            return AsyncReadySubscription.WaitForReady(readyStatusProvider, cancellationToken);
        }

        public static Task LoadingAsync(this ILoadingStatusProvider loadingStatusProvider, IPublicCancellationToken publicCancellationToken)
        {
            return new AsyncLoadingSubscription(loadingStatusProvider, publicCancellationToken.SystemThreadingToken).Task;
        }

        public static Task ReadyAsync(this IReadyStatusProvider readyStatusProvider, IPublicCancellationToken publicCancellationToken)
        {
            return AsyncReadySubscription.WaitForReady(readyStatusProvider, publicCancellationToken.SystemThreadingToken);
        }

        public static Task UpdatedAsync(this INotifyUpdated notifyUpdatedItem, IPublicCancellationToken publicCancellationToken)
        {
            return new AsyncUpdatedSubscription(notifyUpdatedItem, publicCancellationToken.SystemThreadingToken).Task;
        }

        public static Task AsTask(this System.Threading.CancellationToken cancellationToken)
        {
            // An infinite delay means this task completes only through cancellation, ending in the
            // Canceled state; with a token that can never be cancelled it never completes.
            return Task.Delay(System.Threading.Timeout.Infinite, cancellationToken);
        }

        public static async Task ContinueInBackgroundWhenCancelled(this Task task, IPublicCancellationToken cancellationToken)
        {
            // WhenAny yields whichever task finishes first, and the second await rethrows that
            // task's outcome, so cancellation throws here while the original task keeps running in
            // the background.
            await await Task.WhenAny(task, cancellationToken.SystemThreadingToken.AsTask());
        }

        public static async Task<T> ContinueInBackgroundWhenCancelled<T>(this Task<T> task, IPublicCancellationToken cancellationToken)
        {
            await ContinueInBackgroundWhenCancelled((Task)task, cancellationToken);
            // This line is reached only when the task finished successfully, because cancellation
            // or a fault throws above, so Result does not block.
            return task.Result;
        }

        /// <summary>
        /// Swallows OperationCanceledException, including TaskCanceledException, which derives from
        /// it; any other exception still propagates to the caller.
        /// </summary>
        public static async Task HandleCancellation(this Task task)
        {
            try
            {
                await task;
            }
            catch (OperationCanceledException) { }
        }

        public static async Task<T> HandleCancellation<T>(this Task<T> task) where T : class
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        public static async Task<T> HandleCancellationForNullable<T>(this Task<T> task) where T : class
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        public static async Task<T?> HandleCancellationForValueTypeResult<T>(this Task<T?> task) where T : struct
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        public static async Task<T> HandleCancellationForValueTypeResult<T>(this Task<T> task) where T : struct
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException) { }
            // Cancellation yields default(T), e.g. 0 for int, which the caller cannot tell apart
            // from a real zero result.
            return default(T);
        }

        public static Task WaitForValueAsync<T>(this IValueSource<T> valueSource, T waitingValue, IPublicCancellationToken cancellationToken)
        {
            return new ValueSourceValueSubscription<T>(valueSource, waitingValue, cancellationToken).Task;
        }
    }
}
