/*
 * Concrete factory, registered once per lifetime scope. It inherits the symbol-selection fallback
 * chain from SymbolContextFactoryBase and builds each context through the container's
 * IFactory<ISymbol, ISymbolContext>, passing the chosen symbol as the argument. The five
 * repositories go to the base class unchanged.
 */
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Context
{
	[Export(InstanceKind.SinglePerLifetimeScope, typeof(ISymbolContextFactoryPerLifetimeScope))]
	public class SymbolContextFactoryPerLifetimeScope : SymbolContextFactoryBase, ISymbolContextFactoryPerLifetimeScope
	{
		/// <summary>
		/// Container factory that turns a chosen symbol into an ISymbolContext.
		/// </summary>
		private readonly IFactory<ISymbol, ISymbolContext> _symbolContextFactory;

		public SymbolContextFactoryPerLifetimeScope(IFactory<ISymbol, ISymbolContext> symbolContextFactory,
													ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
													ICurrentWatchlistRepository currentWatchlistRepository,
													ISymbolRepository symbolRepository,
													ICloudWatchlistRepository cloudWatchlistRepository,
													ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository)
			: base(currentWatchlistSymbolRepository, currentWatchlistRepository, symbolRepository, cloudWatchlistRepository, lazyPopularLightSymbolRepository)
		{
			_symbolContextFactory = symbolContextFactory;
		}

		public override ISymbolContext CreateForSymbol(ISymbol symbolModel)
		{
			return _symbolContextFactory.Create(symbolModel);
		}
	}
}
