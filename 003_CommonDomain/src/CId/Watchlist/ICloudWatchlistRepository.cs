/*
 * Holds cloud watchlists with ready status and disposal; OrderChanged signals reordering and
 * Updated passes the changed watchlist.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.CId.Watchlist
{
    public interface ICloudWatchlistRepository : IReadyStatusProviderExtended, IDisposable
    {
        IRepositoryItems<IDynamicWatchlistModel> Watchlists { get; }

        event Action OrderChanged;
        event Action<IDynamicWatchlistModel> Updated;
    }
}
