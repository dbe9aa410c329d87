/*
 * Base contract for strategy provider repositories. It gives lookup by id, extended readiness,
 * loading status and the loaded provider list, plus an async single lookup and paging.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.TryResult;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderRepositoryBase : IItemByIdProvider<IStrategyProvider>, IReadyStatusProviderExtended, ILoadingStatusProvider
	{
		IRepositoryItems<IStrategyProvider> StrategyProviders { get; }

		/// <summary>
		/// Uses the standard CancellationToken, unlike the public token that the other provider
		/// services here take; the answer comes wrapped in a TryResult.
		/// </summary>
		Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId, CancellationToken cancellationToken);

		Task<bool> LoadMoreAsync(CancellationToken cancellationToken);
	}
}
