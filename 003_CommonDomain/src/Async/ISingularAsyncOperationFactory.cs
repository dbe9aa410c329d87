/*
 * Builds singular operations from callbacks that receive a cancellation token. The second overload
 * also passes the callback the state object given to Start.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
	public interface ISingularAsyncOperationFactory
	{
		ISingularAsyncOperation Create(
			System.Func<IPublicCancellationToken, Task> asyncCallback);

		ISingularAsyncOperation Create(
			System.Func<object, IPublicCancellationToken, Task> asyncCallback);
	}
}
