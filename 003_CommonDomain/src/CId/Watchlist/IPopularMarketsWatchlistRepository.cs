/*
 * Exposes popular markets as one watchlist model, with extended ready status.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.CId.Watchlist
{
    public interface IPopularMarketsWatchlistRepository : IReadyStatusProviderExtended
    {
        IWatchlistModel WatchlistModel { get; }
    }
}
