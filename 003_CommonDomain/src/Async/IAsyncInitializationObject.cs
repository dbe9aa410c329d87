/*
 * Two-step setup: Initialize runs cancellable async work, and IsInitialized reports whether it has
 * finished.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
	public interface IAsyncInitializationObject
	{
		bool IsInitialized { get; }

		Task Initialize(IPublicCancellationToken cancellationToken);
	}
}
