/*
 * Creates a new currency-filtered symbol repository on each Create call. Every instance shares the
 * one light symbol repository and collection factory injected here, and the container registers
 * this factory as non-singleton.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.AffectedSymbols
{
	[Export(InstanceKind.NotSingleton, new[] { typeof(IAffectedSymbolRepositoryFactory) })]
	public class AffectedSymbolRepositoryFactory : IAffectedSymbolRepositoryFactory
	{
		private readonly ILazyLightSymbolRepository _lightSymbolRepository;
		private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

		public AffectedSymbolRepositoryFactory(ILazyLightSymbolRepository lightSymbolRepository, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
		{
			_lightSymbolRepository = lightSymbolRepository;
			_repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
		}

		// The factory keeps no reference to the result, so the caller owns it and must dispose it.
		public IAffectedSymbolRepository Create(string currency)
		{
			return new AffectedSymbolRepository(currency, _lightSymbolRepository, _repositoryItemsCollectionFactory);
		}
	}
}
