/*
 * Builds the two kinds of watchlist row. A cached row is rebuilt purely from a stored memento, so
 * it can be shown before live symbol data is available; its constructor receives the stored name,
 * state, digits, pip position, daily change, high, low, bid, ask and sort order. A server row
 * wraps the live symbol model and gets the status and price deviation value source factories
 * together with the watchlist cache service, whose Update methods write into the persisted
 * mementos.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Core.Container.Attributes;

namespace Common.Domain.Watchlist
{
    [Export(typeof(IWatchlistSymbolItemFactory))]
    public class WatchlistSymbolItemFactory : IWatchlistSymbolItemFactory
    {
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IWatchlistSymbolsCacheService _watchlistSymbolsCacheService;

        public WatchlistSymbolItemFactory(IWatchlistSymbolsCacheService watchlistSymbolsCacheService,
                                          ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                                          IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory)
        {
            _watchlistSymbolsCacheService = watchlistSymbolsCacheService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
        }

        /// <summary>
        /// Copies every stored field from the memento, including SortOrder, so a restored row keeps
        /// its place in the list.
        /// </summary>
        public IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento)
        {
            return new CachedWatchlistSymbolItem(memento.SymbolName,
                                                 memento.SymbolState,
                                                 memento.Digits,
                                                 memento.PipPosition,
                                                 memento.DailyChangeInPips,
                                                 memento.DailyChangeInPercentage,
                                                 memento.High,
                                                 memento.Low,
                                                 memento.Bid,
                                                 memento.Ask,
                                                 memento.SortOrder);
        }

        /// <summary>
        /// Each call builds a fresh server row from the same shared factories and cache service
        /// held by this factory.
        /// </summary>
        public IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel)
        {
            return new ServerWatchlistSymbolItem(symbolModel,
                                                 _symbolStatusValueSourceFactory,
                                                 _priceDeviationValueSourceFactory,
                                                 _watchlistSymbolsCacheService);
        }
    }
}
