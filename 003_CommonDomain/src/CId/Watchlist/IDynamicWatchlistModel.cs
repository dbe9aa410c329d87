/*
 * Extends the watchlist model with broker name, sort order, id and version.
 */
namespace Common.Domain.CId.Watchlist
{
    public interface IDynamicWatchlistModel : IWatchlistModel
    {
        string BrokerName { get; }
        int SortOrder { get; }
        long Id { get; }
        long Version { get; }
    }
}
