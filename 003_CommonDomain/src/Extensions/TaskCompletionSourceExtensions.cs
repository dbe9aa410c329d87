/*
 * Completes a task completion source by scheduling SetResult on the main-thread dispatcher, at
 * normal priority and with no cancellation.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Common.Domain.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Extensions
{
    public static class TaskCompletionSourceExtensions
    {
        [DebuggerStepThrough]
        public static void SetResultInMainThread<T>(this TaskCompletionSource<T> taskCompletionSource, T result)
        {
            // The task returned by ExecuteAsync is not awaited, so this method returns before the
            // result is set.
            RootResolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => taskCompletionSource.SetResult(result), DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
