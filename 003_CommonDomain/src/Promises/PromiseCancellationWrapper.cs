/*
 * Obsolete promise that passes this instance to the original promise's Complete extension and
 * registers the given token in the base constructor, so cancelling that token cancels the wrapper.
 */
using System.Threading;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Promises;
namespace Common.Domain.Promises
{
    public class PromiseCancellationWrapper<T> : Promise<T> where T : IPromiseResult
    {
        [System.Obsolete("Use async await instead")]
        public PromiseCancellationWrapper(IPromise<T> originalPromise, CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            originalPromise.Complete(this);
        }
    }
}
