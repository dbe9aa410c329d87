/*
 * Read-only watchlist view; symbol changes go through an IEvent of listeners, while sort order and
 * name changes use plain events.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.Domain.CId.Watchlist
{
    public interface IWatchlistModel
    {
        string Key { get; }
        string Name { get; }
        string[] Symbols { get; }
        bool IsEditable { get; }
        IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent { get; }

        event Action SortOrderChanged;
        event Action<string> NameChanged;
    }
}
