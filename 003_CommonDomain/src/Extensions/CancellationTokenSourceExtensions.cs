/*
 * Faults a TaskCompletionSource with a new OperationCanceledException.
 */
namespace Common.Domain.Extensions
{
    using System;
    using System.Threading.Tasks;

    public static class CancellationTokenSourceExtensions
    {
        public static void TryToSetOperationCanceledException<T>(this TaskCompletionSource<T> taskCompletionSource)
        {
            // The task ends Faulted, not Canceled. TrySetException returns false without throwing
            // if the task has already completed.
            taskCompletionSource.TrySetException(new OperationCanceledException());
        }
    }
}
