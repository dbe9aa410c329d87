/*
 * Chooses the symbol a new symbol context should start on and leaves building the context to a
 * subclass. A requested name is looked up in the symbol repository. When the name is empty or not
 * found, a fallback chain tries, in order, the current watchlist items by sort order, the first
 * name of the current watchlist, and then the names from all cloud watchlists combined with
 * enabled popular symbols. Each repository is awaited until ready before it is read. If no source
 * yields a symbol, an error is logged and the call waits until cancelled instead of returning.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Symbols.Promises;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using CancellationToken=Core.Framework.Extension.Cancellation.IPublicCancellationToken;

namespace Common.Domain.Context
{
	public abstract class SymbolContextFactoryBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolContextFactoryBase");

		private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
		private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
		private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
		private readonly ISymbolRepository _symbolRepository;

		protected SymbolContextFactoryBase(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
										   ICurrentWatchlistRepository currentWatchlistRepository,
										   ISymbolRepository symbolRepository,
										   ICloudWatchlistRepository cloudWatchlistRepository,
										   ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository)
		{
			_currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
			_currentWatchlistRepository = currentWatchlistRepository;
			_symbolRepository = symbolRepository;
			_cloudWatchlistRepository = cloudWatchlistRepository;
			_lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
		}

		public abstract ISymbolContext CreateForSymbol(ISymbol symbolModel);

		public async Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, CancellationToken publicCancellationToken)
		{
			// A null or empty name skips the lookup and goes straight to the fallback chain.
			var symbol = string.IsNullOrEmpty(desiredSymbolName)
							 ? await CalculateInitialSymbolModelAsync(publicCancellationToken)
							 : await GetSymbolAsync(desiredSymbolName, publicCancellationToken);

			return CreateForSymbol(symbol);
		}

		private async Task<ISymbol> GetSymbolAsync(string symbolName, CancellationToken cancellationToken)
		{
			var symbolModel = await TryGetSymbolByNameAsync(symbolName, cancellationToken);
			// A failed lookup falls back silently, so the caller may get a different symbol than
			// the one it asked for.
			if (symbolModel.Succeed)
				return symbolModel.SymbolModel;

			return await CalculateInitialSymbolModelAsync(cancellationToken);
		}

		private async Task<GetSymbolModelPromiseResult> TryGetSymbolByNameAsync(string symbolName, CancellationToken cancellationToken)
		{
			await _symbolRepository.ReadyAsync(cancellationToken);
			return await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
		}

		private async Task<ISymbol> CalculateInitialSymbolModelAsync(CancellationToken cancellationToken)
		{
			var symbolModel = await TryGetFirstSymbolFromCurrentWatchlistSymbolRepositoryAsync(cancellationToken);
			if (symbolModel != null) 
				return symbolModel;
		    
			symbolModel = await TryGetFirstSymbolFromCurrentWatchlistRepositoryAsync(cancellationToken);
			if (symbolModel != null)
				return symbolModel;

			symbolModel = await TryGetFirstExistingSymbolFromWatchlistsOrPopularMarketsAsync(cancellationToken);
			if (symbolModel != null)
				return symbolModel;

			_logger.Error("Infinite loader because there is no any symbol in any watchlist. Add some symbols to Popular Markets in cBroker.");
			// The delay only ends when the token is cancelled, and then the delay itself throws,
			// so the caller sees a cancellation rather than a symbol.
			await Task.Delay(System.Threading.Timeout.Infinite, cancellationToken.SystemThreadingToken);
			throw new NotSupportedException("Symbol not found.");
		}

		private async Task<ISymbol> TryGetFirstSymbolFromCurrentWatchlistSymbolRepositoryAsync(CancellationToken cancellationToken)
		{
			await _currentWatchlistSymbolRepository.LoadingAsync(cancellationToken);
		    // Lowest SortOrder wins. With no items, the ?. yields null. A null from
		    // TryGetSymbolModel also yields null, so the chain moves on to the next source.
		    return _currentWatchlistSymbolRepository.Items
                .OrderBy(symbol => symbol.WatchlistSymbolItem.SortOrder)
		        .FirstOrDefault()?.WatchlistSymbolItem.TryGetSymbolModel();
		}

		private async Task<ISymbol> TryGetFirstSymbolFromCurrentWatchlistRepositoryAsync(CancellationToken cancellationToken)
		{
			await _currentWatchlistRepository.ReadyAsync(cancellationToken);
			// A missing current watchlist or symbol list yields null, just as an empty list does.
			var symbolName = _currentWatchlistRepository.Current?.Symbols?.FirstOrDefault();
			if (symbolName == null)
				return null;

			await _symbolRepository.ReadyAsync(cancellationToken);
			var symbolModelPromiseResult = await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
			return symbolModelPromiseResult.Succeed ? symbolModelPromiseResult.SymbolModel : null;
		}

		private async Task<ISymbol> TryGetFirstExistingSymbolFromWatchlistsOrPopularMarketsAsync(CancellationToken cancellationToken)
		{
			var symbolNames = await GetSymbolNamesAsync(cancellationToken);
			// Names are tried in order and the first one that resolves wins. Unresolvable names
			// are skipped.
			foreach (var symbolName in symbolNames)
			{
				await _symbolRepository.ReadyAsync(cancellationToken);
				var symbolModelPromiseResult = await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
				if(symbolModelPromiseResult.Succeed)
					return symbolModelPromiseResult.SymbolModel;
			}

			return null;
		}

		private async Task<IEnumerable<string>> GetSymbolNamesAsync(CancellationToken cancellationToken)
		{ 
			await _cloudWatchlistRepository.ReadyAsync(cancellationToken);
			// Flattens the symbol names of every cloud watchlist into one array.
			var hubCloudSymbolNames = _cloudWatchlistRepository.Watchlists.SelectMany(watchlistModel => watchlistModel.Symbols).ToArray();

			// Starts the popular-symbol load before waiting for readiness.
			_lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();
			await _lazyPopularLightSymbolRepository.ReadyAsync(cancellationToken);
			var symbolNames = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(s => s.Name).ToArray();

			// Union drops duplicates and keeps cloud names first. For example, cloud [A, B] and
			// popular [B, C] give A, B, C.
			return hubCloudSymbolNames.Union(symbolNames);
		}
	}
}
