/*
 * Exported as the IPromiseFactory singleton, it builds promises for result types derived from
 * PromiseResult. It has one overload per token kind, the standard CancellationToken or the
 * framework's public token, and each call returns a new promise.
 */
using System.Threading;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    [Export(InstanceKind.Singleton, typeof(IPromiseFactory))]
    public class PromiseFactory : IPromiseFactory
    {
        public Promise<TResult> Create<TResult>(CancellationToken cancellationToken)
            where TResult : PromiseResult
        {
            return new Promise<TResult>(cancellationToken);
        }

        public Promise<TResult> Create<TResult>(IPublicCancellationToken cancellationToken)
            where TResult : PromiseResult
        {
            return new Promise<TResult>(cancellationToken);
        }
    }
}
