/*
 * Same shape as the loader, but named Get instead of Load; both return LoadingAutochartistResult
 * for a symbol alias and broker name.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
	public interface IAutochartistRepository : IReadyStatusProviderExtended
	{
		Promise<LoadingAutochartistResult> GetAsync(
			string symbolAlias, 
			string brokerName,
			IPublicCancellationToken cancellationToken);
	}
}
