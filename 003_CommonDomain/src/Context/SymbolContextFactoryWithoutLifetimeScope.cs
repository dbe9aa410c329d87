/*
 * Provides a symbol-context factory that hands its five repositories unchanged to
 * SymbolContextFactoryBase and overrides CreateForSymbol so that it builds each context from the
 * given symbol alone.
 */
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;

namespace Common.Domain.Context
{
    [Export(InstanceKind.Transient, typeof(ISymbolContextFactoryWithoutLifetimeScope))]
    public class SymbolContextFactoryWithoutLifetimeScope : SymbolContextFactoryBase, ISymbolContextFactoryWithoutLifetimeScope
    {
        /// <summary>
        /// The repositories are only forwarded to the base constructor, and this class keeps no
        /// fields of its own.
        /// </summary>
        public SymbolContextFactoryWithoutLifetimeScope(
            ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            ICurrentWatchlistRepository currentWatchlistRepository,
            ISymbolRepository symbolRepository,
            ICloudWatchlistRepository cloudWatchlistRepository,
            ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository
        ) : base(currentWatchlistSymbolRepository, currentWatchlistRepository, symbolRepository, cloudWatchlistRepository, lazyPopularLightSymbolRepository)
        {
        }

        public override ISymbolContext CreateForSymbol(ISymbol symbolModel)
        {
            // The new SymbolContext gets only the symbol model, not any of the injected
            // repositories.
            return new SymbolContext(symbolModel);
        }
    }
}
