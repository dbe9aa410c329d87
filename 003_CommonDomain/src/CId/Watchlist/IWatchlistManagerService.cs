/*
 * Edits watchlists: create one from a name, broker and starting symbols, then remove or rename it
 * and add, remove or reorder its symbols on an existing IDynamicWatchlistModel. Only creation
 * returns a promise, which resolves to the new model. Every other call is void and hands no result
 * back to the caller.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using System;

namespace Common.Domain.CId.Watchlist
{
    public interface IWatchlistManagerService : IReadyStatusProvider, IDisposable
    {
        IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols);
        void RemoveWatchlist(IDynamicWatchlistModel model);
        void RenameWatchlist(IDynamicWatchlistModel model, string newName);
        void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol);
        void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol);
        /// <summary>
        /// The symbol is placed relative to targetSymbol, before it here and after it in the next
        /// method.
        /// </summary>
        void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol);
        void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol);
    }
}
