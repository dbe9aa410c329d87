/*
 * Toggles a strategy provider's favorite mark asynchronously with a public cancellation token and
 * returns a bool. It exposes readiness through IReadyStatusProvider.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IFavoriteStrategyProvidersService : IReadyStatusProvider
	{
		Task<bool> ToggleIsFavorite(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken);
	}
}
