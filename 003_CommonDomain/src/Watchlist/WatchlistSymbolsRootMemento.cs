/*
 * Root of the persisted watchlist: a list of symbol mementos, together with its mapper
 * configuration. The list is created empty, so a new root never has a null Symbols, and the mapper
 * reads and writes Symbols as a collection through its setter.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolsRootMemento : IRootMemento
    {
        public WatchlistSymbolsRootMemento()
        {
            Symbols = new List<WatchlistSymbolMemento>();
        }

        public List<WatchlistSymbolMemento> Symbols { get; set; }
    }

    internal class WatchlistSymbolsRootMementoMap : ClassMap<WatchlistSymbolsRootMemento>
    {
        public WatchlistSymbolsRootMementoMap()
        {
            // On load the whole Symbols list is assigned through the setter rather than filled
            // item by item.
            MapAsCollection(t => t.Symbols, (t, value) =>
            {
                t.Symbols = value;
            });
        }
    }
}
