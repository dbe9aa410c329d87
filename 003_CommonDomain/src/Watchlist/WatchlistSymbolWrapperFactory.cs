/*
 * Exported factory that builds a WatchlistSymbolWrapper from a stored memento, passing it the
 * shared item factory, symbol repository and cancellation token factory it was given.
 */
using Common.Domain.Async;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Watchlist
{
    [Export(typeof(IWatchlistSymbolWrapperFactory))]
    public class WatchlistSymbolWrapperFactory : IWatchlistSymbolWrapperFactory
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IWatchlistSymbolItemFactory _watchlistSymbolItemFactory;

        public WatchlistSymbolWrapperFactory(ISymbolRepository symbolRepository,
                                             IWatchlistSymbolItemFactory watchlistSymbolItemFactory,
                                             IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolRepository = symbolRepository;
            _watchlistSymbolItemFactory = watchlistSymbolItemFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Each wrapper subscribes to the repository at construction and may start a lookup at
        /// once; it only unsubscribes in its own Dispose, so the caller owns disposing what is
        /// returned here.
        /// </summary>
        public IWatchlistSymbolWrapper Create(WatchlistSymbolMemento memento)
        {
            return new WatchlistSymbolWrapper(memento,
                                              _watchlistSymbolItemFactory,
                                              _symbolRepository,
                                              _privateCancellationTokenFactory);
        }
    }
}
