/*
 * A readiness-aware loader that returns a cancellable promise of results for one symbol alias and
 * broker name.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
	public interface IAutochartistLoader : IReadyStatusProviderExtended
	{
		Promise<LoadingAutochartistResult> LoadAsync(
			string symbolAlias,
			string brokerName,
			IPublicCancellationToken cancellationToken);
	}
}
