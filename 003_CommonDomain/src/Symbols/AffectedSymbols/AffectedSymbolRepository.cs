/*
 * Exposes a live filtered view of the enabled light symbols whose names contain a given currency
 * code. Readiness comes from the light symbol repository, which is handed to the base wrapper.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;

namespace Common.Domain.Symbols.AffectedSymbols
{
	public class AffectedSymbolRepository : ReadyStatusWrapper, IAffectedSymbolRepository
	{
		private readonly string _currency;
		private readonly FilteredRepositoryItemsCollection<ILightSymbol> _items;

		public AffectedSymbolRepository(string currency, ILazyLightSymbolRepository lightSymbolRepository, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory) : base(lightSymbolRepository)
		{
			_currency = currency;
			lightSymbolRepository.LoadItemsIfNeeded();

			_items = new FilteredRepositoryItemsCollection<ILightSymbol>(lightSymbolRepository.EnabledSymbols,
				new RepositoryItemsRelayFilter<ILightSymbol>(FilterSymbol), repositoryItemsCollectionFactory);
		}

		public IRepositoryItems<ILightSymbol> Items
		{
			get { return _items; }
		}

		private bool FilterSymbol(ILightSymbol lightSymbol)
		{
			// This is an ordinal, case-sensitive substring match: with currency "EUR", a name such
			// as "EURUSD" passes and "eurusd" does not.
			return lightSymbol.Name.Contains(_currency);
		}

		/// <summary>
		/// Disposes this instance's own filtered collection before the base wrapper.
		/// </summary>
		public override void Dispose()
		{
			_items.Dispose();
			base.Dispose();
		}
	}
}
