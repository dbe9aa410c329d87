/*
 * Keeps the persisted watchlist snapshots in step with live rows. It wraps the root memento's
 * Symbols list and indexes the same memento objects by symbol name, so a lookup and the persisted
 * list always share instances. Each Update method finds the memento for a row by name, creating
 * and appending one seeded from the row's current digits and quotes if none exists, and then
 * overwrites a single field. Clear empties the list and the index together so they stay in step.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Watchlist
{
    [Export(typeof(IWatchlistSymbolsCacheService), typeof(IWatchlistSymbolsCacheRepository))]
    public class WatchlistSymbolsCacheService : IWatchlistSymbolsCacheService, IWatchlistSymbolsCacheRepository
    {
        private readonly Dictionary<string, WatchlistSymbolMemento> _symbolNameToMementoMap;
        private readonly WatchlistSymbolsRootMemento _watchlistSymbolsRootMemento;

        public WatchlistSymbolsCacheService(WatchlistSymbolsRootMemento watchlistSymbolsRootMemento)
        {
            _watchlistSymbolsRootMemento = watchlistSymbolsRootMemento;
            // Items is a read-only view over the live list, not a copy, so later additions and
            // Clear show through it.
            Items = new ReadOnlyCollection<WatchlistSymbolMemento>(_watchlistSymbolsRootMemento.Symbols);

            // ToDictionary throws if two stored mementos share a symbol name or if a name is null.
            _symbolNameToMementoMap = _watchlistSymbolsRootMemento.Symbols.ToDictionary(x => x.SymbolName, x => x);
        }

        public IEnumerable<WatchlistSymbolMemento> Items { get; }

        public void Clear()
        {
            _watchlistSymbolsRootMemento.Symbols.Clear();
            _symbolNameToMementoMap.Clear();
        }

        public WatchlistSymbolMemento GetMemento(ISymbol symbol)
        {
            // Get-or-create: an existing memento is returned unchanged and the symbol's current
            // quotes are used only when a new one is made.
            return GetOrCreateMemento(symbol.Name, symbol.DigitsInfo, symbol.Ask, symbol.Bid, symbol.High, symbol.Low);
        }

        /// <summary>
        /// For a row with no memento yet, one is created from the row's current quotes and then Bid
        /// is set; for example a new row gets Bid from the argument and Ask from the row.
        /// </summary>
        public void UpdateBid(IWatchlistSymbolItem watchlistSymbolItem, decimal bid)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.Bid = bid;
        }

        public void UpdateAsk(IWatchlistSymbolItem watchlistSymbolItem, decimal ask)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.Ask = ask;
        }

        public void UpdateHigh(IWatchlistSymbolItem watchlistSymbolItem, decimal high)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.High = high;
        }

        public void UpdateLow(IWatchlistSymbolItem watchlistSymbolItem, decimal low)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.Low = low;
        }

        public void UpdateSortOrder(IWatchlistSymbolItem watchlistSymbolItem, int sortOrder)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.SortOrder = sortOrder;
        }

        /// <summary>
        /// Both daily change values are written to the same memento, so pips and percentage are
        /// always updated together.
        /// </summary>
        public void UpdateDailyChange(IWatchlistSymbolItem watchlistSymbolItem, decimal priceDeviationInPips, decimal priceDeviationInPercentage)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.DailyChangeInPips = priceDeviationInPips;
            memento.DailyChangeInPercentage = priceDeviationInPercentage;
        }

        public void UpdateSymbolStatus(IWatchlistSymbolItem watchlistSymbolItem, SymbolState symbolState)
        {
            var memento = GetMemento(watchlistSymbolItem);
            memento.SymbolState = symbolState;
        }

        /// <summary>
        /// Looks the memento up by the row's Name; the row's digits and quotes only matter if a new
        /// memento has to be created.
        /// </summary>
        private WatchlistSymbolMemento GetMemento(IWatchlistSymbolItem watchlistSymbolItem)
        {
            return GetOrCreateMemento(watchlistSymbolItem.Name,
                                      watchlistSymbolItem.DigitsInfo,
                                      watchlistSymbolItem.Ask,
                                      watchlistSymbolItem.Bid,
                                      watchlistSymbolItem.High,
                                      watchlistSymbolItem.Low);
        }

        private WatchlistSymbolMemento CreateAndAddSymbolMemento(string symbolName,
                                                                 DigitsInfo digitsInfo,
                                                                 Quote? ask,
                                                                 Quote? bid,
                                                                 Quote? high,
                                                                 Quote? low)
        {
            var memento = new WatchlistSymbolMemento(symbolName, digitsInfo.Digits, digitsInfo.PipPosition, ask, bid, high, low);
            // The indexer assignment writes the name into the index, and the same object is
            // appended to the persisted list so both hold one instance.
            _symbolNameToMementoMap[symbolName] = memento;
            _watchlistSymbolsRootMemento.Symbols.Add(memento);
            return memento;
        }

        private WatchlistSymbolMemento GetOrCreateMemento(string symbolName,
                                                          DigitsInfo digitsInfo,
                                                          Quote? ask,
                                                          Quote? bid,
                                                          Quote? high,
                                                          Quote? low)
        {
            if (_symbolNameToMementoMap.TryGetValue(symbolName, out var memento))
            {
                return memento;
            }

            return CreateAndAddSymbolMemento(symbolName, digitsInfo, ask, bid, high, low);
        }
    }
}
