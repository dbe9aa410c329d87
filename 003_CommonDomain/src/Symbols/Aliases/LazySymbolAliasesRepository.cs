/*
 * Builds the alias list once, on demand. LoadSymbolAliasesIfNeeded asks the light symbol
 * repository to load, then waits for its Ready event, or proceeds at once if it is already ready.
 * Load then fetches full symbol models for the enabled symbols and turns each into aliases. The
 * _loading flag stops a second call from subscribing again while a load runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.Aliases
{
	/// <summary>
	/// The names under which the signal feeds (chart patterns, targets) know the account's symbols: each symbol's feed alias,
	/// or its own name where it has none. Loaded on first need; ready once loaded.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ILazySymbolAliasesRepository))]
	public class LazySymbolAliasesRepository : ReadyStatusProviderBase, ILazySymbolAliasesRepository
	{
		private readonly ILazyLightSymbolRepository _lightSymbols;
		private readonly ISymbolRepository _symbols;
		private List<SymbolAlias> _items = new List<SymbolAlias>();
		private bool _loading;

		public LazySymbolAliasesRepository(ILazyLightSymbolRepository lightSymbols, ISymbolRepository symbols)
		{
			_lightSymbols = lightSymbols;
			_symbols = symbols;
		}

		public IEnumerable<SymbolAlias> Items => _items;

		public void LoadSymbolAliasesIfNeeded()
		{
			if (IsReady || _loading)
				return;
			_loading = true;
			_lightSymbols.Ready += Load;
			_lightSymbols.LoadItemsIfNeeded();
			if (_lightSymbols.IsReady)
				Load();
		}

		private void Load()
		{
			// Unsubscribes so that later Ready events of the light repository do not start another
			// load.
			_lightSymbols.Ready -= Load;
			var ids = _lightSymbols.EnabledSymbols.Select(s => s.Id).ToList();
			// With no enabled symbols there is nothing to fetch, so the list stays empty and the
			// repository is ready at once.
			if (ids.Count == 0)
			{
				_loading = false;
				IsReady = true;
				return;
			}
			_symbols.GetSeveralSymbolModelsByIds(ids, PublicCancellationToken.None).Completed += result =>
			{
				// Each symbol gives one entry per feed alias, falling back to its own name when
				// that alias is empty. Grouping by alias keeps the first symbol for a shared
				// alias. For example, symbol A with aliases X and empty yields (A, X) and (A, A).
				// A null model list gives an empty list.
				_items = (result.SymbolModels ?? Array.Empty<ISymbol>())
					.SelectMany(s => new[] { s.AutochartistAlias, s.TradingCentralAlias }.Select(a => new SymbolAlias(s.Name, string.IsNullOrEmpty(a) ? s.Name : a)))
					.GroupBy(a => a.Alias).Select(g => g.First()).ToList();
				_loading = false;
				IsReady = true;
			};
		}
	}
}
