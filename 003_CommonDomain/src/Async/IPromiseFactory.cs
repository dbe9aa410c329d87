/*
 * Creates result-typed promises bound to either a standard CancellationToken or the framework's
 * public cancellation token. Each result type must derive from PromiseResult.
 */
using System.Threading;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
	public interface IPromiseFactory
	{
		Promise<TResult> Create<TResult>(CancellationToken cancellationToken)
			where TResult : PromiseResult;

		Promise<TResult> Create<TResult>(IPublicCancellationToken cancellationToken)
			where TResult : PromiseResult;
	}
}
