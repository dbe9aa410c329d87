/*
 * An editable watchlist held in memory, identified by key, id and version. The setters for name,
 * symbols and sort order ignore equal values; otherwise they store the new value and notify.
 * NameChanged and the symbol listeners both receive the watchlist key, while SortOrderChanged
 * carries no argument. Version can be set without any notification.
 */
using JetBrains.Annotations;
using System;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application.Events;


namespace Common.Domain.CId.Watchlist
{
    [PublicAPI]
    public class DynamicWatchlistModel : IDynamicWatchlistModel
    {
        [NotNull] private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();

        [NotNull] private string _name;
        private int _sortOrder;
        [NotNull] private string[] _symbols;

        public DynamicWatchlistModel(
            [NotNull] string key,
            long id,
            long version,
            [NotNull] string name,
            [NotNull] string brokerName,
            [NotNull] string[] symbols)
        {
            Key = key;
            Id = id;
            Version = version;
            _name = name;
            BrokerName = brokerName;
            _symbols = symbols;
        }

        public event Action<string> NameChanged;

        public string Name
        {
            [NotNull] get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                // Passes the key rather than the new name, so handlers read Name themselves.
                NameChanged.Raise(Key);
            }
        }

        [NotNull]
        public string BrokerName { get; }

        [NotNull, ItemCanBeNull]
        public string[] Symbols
        {
            get => _symbols;
            set
            {
                // Compares element by element. Assigning a new array [A, B] over [A, B] raises
                // nothing, while [B, A] does.
                if (_symbols.SequenceEqual(value))
                {
                    return;
                }

                _symbols = value;

                _symbolsChangedEvent.ForEachListener(listener => listener.OnSymbolsChanged(Key));
            }
        }

        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        public int SortOrder
        {
            get => _sortOrder;
            set
            {
                if (_sortOrder == value)
                {
                    return;
                }

                _sortOrder = value;
                SortOrderChanged.Raise();
            }
        }

        public bool IsEditable => true;

        public long Id { get; }

        public long Version { get; set; }

        public string Key { get; }

        public event Action SortOrderChanged;
    }
}
