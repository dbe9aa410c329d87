/*
 * Makes promises usable with await through an extension GetAwaiter. HandleCancellation turns a
 * cancelled await into a null result instead of an exception.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Promises
{
    public static class PromiseAwaitableExtensions
    {
        public static PromiseAwaiter<T> GetAwaiter<T>(this IPromise<T> promise) where T : PromiseResult
        {
            return new PromiseAwaiter<T>(promise);
        }

        public static async Task<T> HandleCancellation<T>(this IPromise<T> promise) where T : PromiseResult
        {
            try
            {
                return await promise;
            }
            catch (OperationCanceledException)
            {
                // Catches PromiseCancelledException, thrown by PromiseAwaiter.GetResult, because
                // it derives from OperationCanceledException. default(T) is null because T is
                // constrained to the class PromiseResult.
                return default(T);
            }
        }
    }
}
