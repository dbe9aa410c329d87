/*
 * Returns popular symbol names as an array, reports ready status, and is disposable.
 */
using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.CId.Watchlist
{
    public interface IPopularMarketsPerCountryRepository : IReadyStatusProvider, IDisposable
    {
        string[] GetSymbolNames();
    }
}
