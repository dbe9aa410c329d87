/*
 * Base for promises that start their own work: a subclass implements Begin to launch it, and the
 * parameterless constructor passes CancellationToken.None, so such a promise cannot be cancelled
 * through a token.
 */
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Promises
{
    public abstract class ExecutablePromiseBase<TResult> : Promise<TResult>, IExecutablePromise<TResult>
        where TResult : PromiseResult
    {
        protected ExecutablePromiseBase() : base(System.Threading.CancellationToken.None)
        {
        }

        protected ExecutablePromiseBase(System.Threading.CancellationToken cancellationToken)
            : base(cancellationToken)
        {
        }

        public abstract IPromise<TResult> Begin();
    }
}
