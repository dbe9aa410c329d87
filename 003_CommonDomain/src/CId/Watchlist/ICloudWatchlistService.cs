/*
 * Promise-based server calls for cloud watchlists and, separately, their ordering objects: fetch
 * all, create, update and remove. Create and update resolve to a CIdCloudObjectVersion, while
 * removes take only a CIdCloudObject and resolve to a plain ServerResult.
 */
using System.Collections.Generic;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.Watchlist
{
    public interface ICloudWatchlistService
    {
        /// <summary>
        /// Both fetches take immutableSimplifiedBrokerName, so watchlists and their order are read
        /// per broker.
        /// </summary>
        IPromise<ServerResult<IList<CIdCloudWatchlistOrder>>> GetAllWatchListsOrder(string immutableSimplifiedBrokerName);
        IPromise<ServerResult<IList<CIdCloudWatchlist>>> GetAllWatchLists(string immutableSimplifiedBrokerName);

        IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchList(CIdCloudWatchlist watchlist);
        IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder);

        IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchList(CIdCloudWatchlist watchlist);
        IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder);

        IPromise<ServerResult> RemoveWatchListOrder(CIdCloudObject watchlistOrder);
        IPromise<ServerResult> RemoveWatchList(CIdCloudObject watchlist);
    }
}
