/*
 * Fetches follower statistics asynchronously by strategy provider id, taking a public cancellation
 * token rather than the standard CancellationToken.
 */
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderFollowersStatisticService
	{
		Task<IStrategyProviderFollowersStatistic> GetFollowersStatisticAsync(long strategyProviderId, IPublicCancellationToken publicCancellationToken);
	}
}
