/*
 * Keeps a live collection of watchlist symbol wrappers for the current watchlist. It first fills
 * the collection from cached mementos, then reconciles it with symbols from the server. Five
 * triggers restart the load through InitializeAsync, which cancels any load still running: the
 * current watchlist changing, symbol repository readiness changing, sort order changing, symbols
 * changing, and the tutorial filter being invalidated. UpdateSymbolsAsync waits for both
 * repositories, filters the symbol names and fetches enabled, unarchived symbols; UpdateItems then
 * diffs them by name, rewrites the sort order and clears the cache. IsLoading is true for the
 * whole load, and SymbolsOrderChanged fires when the load completes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Tutorial;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Watchlist
{
	/// <summary>
	/// Registered as a single instance, so every consumer of ICurrentWatchlistSymbolRepository
	/// shares one collection and one load at a time.
	/// </summary>
	[Export(InstanceKind.SingleInstance, typeof(ICurrentWatchlistSymbolRepository))]
	public class CurrentWatchlistSymbolRepository : ICurrentWatchlistSymbolRepository
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof (CurrentWatchlistSymbolRepository));
		/// <summary>
		/// Starts true so consumers see a load in progress before the first UpdateSymbolsAsync
		/// completes, even while cached items are already present.
		/// </summary>
		private bool _isLoading = true;
		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
		private readonly IFilterWatchlistForTutorialService _filterWatchlistForTutorialService;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		/// <summary>
		/// Eager wrapper created in the constructor; this class owns it and disposes it in Dispose.
		/// </summary>
		private readonly IEagerValueSource<bool> _shouldFilterWatchlistForTutorialValueSource;
		private readonly ISymbolRepository _symbolRepository;
		private readonly IWatchlistSymbolsCacheRepository _watchListCacheRepository;
		private readonly IWatchlistSymbolWrapperFactory _watchListSymbolFactory;
		private readonly IWatchlistSymbolsCacheService _watchlistSymbolsCacheService;
		/// <summary>
		/// Token of the most recent load, null until the first InitializeAsync; each new load
		/// cancels it before replacing it.
		/// </summary>
		private IPrivateCancellationToken _initializationTokenSource;
		public IRepositoryItemsCollection<IWatchlistSymbolWrapper> Items { get; }

		public bool IsLoading
		{
			get { return _isLoading; }
			// Raises IsLoadingChanged on every set, even when the value does not change, for
			// example when a new load sets true again.
			private set
			{
				_isLoading = value;
				IsLoadingChanged.Raise();
			}
		}
		public event System.Action IsLoadingChanged;
		public event System.Action SymbolsOrderChanged;

		public CurrentWatchlistSymbolRepository(IWatchlistSymbolsCacheRepository watchListCacheRepository,
			ICurrentWatchlistRepository currentWatchlistRepository,
			ISymbolRepository symbolRepository,
			IWatchlistSymbolWrapperFactory watchListSymbolFactory,
			IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
			IWatchlistSymbolsCacheService watchlistSymbolsCacheService,
			IFilterWatchlistForTutorialService filterWatchlistForTutorialService,
			IShouldFilterWatchlistForTutorialValueSource shouldFilterWatchlistForTutorialValueSource,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			// Construction must happen on the main thread; Dispose asserts the same, so the event
			// handlers and Items are meant to be used from that thread.
			ThreadAssert.IsMain();

			_currentWatchlistRepository = currentWatchlistRepository;
			_watchListCacheRepository = watchListCacheRepository;
			_symbolRepository = symbolRepository;
			_watchListSymbolFactory = watchListSymbolFactory;
			_watchlistSymbolsCacheService = watchlistSymbolsCacheService;
			_filterWatchlistForTutorialService = filterWatchlistForTutorialService;
			_shouldFilterWatchlistForTutorialValueSource = shouldFilterWatchlistForTutorialValueSource.AsEager();
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			Items = repositoryItemsCollectionFactory.Create<IWatchlistSymbolWrapper>();

			// Every kind of change restarts the whole load instead of patching Items, so several
			// events in a row collapse into the last load because each one cancels the one before.
			_currentWatchlistRepository.CurrentChanged += InitializeAsync;
			_symbolRepository.IsReadyChanged += InitializeAsync;
			_currentWatchlistRepository.SortOrderChanged += InitializeAsync;
			_currentWatchlistRepository.SymbolsChanged += InitializeAsync;
			_shouldFilterWatchlistForTutorialValueSource.Invalidated += OnShouldFilterWatchlistForTutorialValueSourceInvalidated;

			// Cached items go in first so the list is shown before the server round trip; the
			// following load reconciles them by name and keeps wrappers that still match.
			SetupCachedSymbols();
			InitializeAsync();
		}

		private void OnShouldFilterWatchlistForTutorialValueSourceInvalidated()
		{
			InitializeAsync();
		}

		/// <summary>
		/// Async void so it can be attached directly to Action events; callers never wait for the
		/// load.
		/// </summary>
		private async void InitializeAsync()
		{
			// Cancelling first stops an older load that is still awaiting readiness or the symbol
			// fetch, so it cannot overwrite Items with results for a previous watchlist.
			CancelInitialization();
			_initializationTokenSource = _privateCancellationTokenFactory.Create();
			await UpdateSymbolsAsync(_initializationTokenSource.PublicToken).HandleCancellation();
		}

		private void SetupCachedSymbols()
		{
			IWatchlistSymbolWrapper[] watchlistSymbols = _watchListCacheRepository.Items
				.Select((item, i) => CreateWatchlistSymbolFromMemento(item))
				.ToArray();

			Items.AddRange(watchlistSymbols);

			_logger.Info("Cached symbols applied: " +
						 string.Join(",", watchlistSymbols.Select(symbol => symbol.WatchlistSymbolItem.Name)) + ".");
		}

		private async Task UpdateSymbolsAsync(IPublicCancellationToken cancellationToken)
		{
			IsLoading = true;

			// Current is read only after both repositories are ready; NotNull requires that a
			// current watchlist exists at that point.
			await _symbolRepository.ReadyAsync(cancellationToken);
			await _currentWatchlistRepository.ReadyAsync(cancellationToken);

			IWatchlistModel currentWatchlist = _currentWatchlistRepository.Current.NotNull();
			// The tutorial filter can shrink the list, and only the filtered names are fetched and
			// kept.
			string[] symbolNames = await _filterWatchlistForTutorialService.Filter(currentWatchlist.Symbols,
				cancellationToken);

			_logger.Info("requesting symbols: " + string.Join(", ", symbolNames) +
						 ". CurrentWatchList: " + currentWatchlist.Name);

			// Disabled or archived symbols are dropped here, so UpdateItems removes their wrappers
			// even when the watchlist still lists them.
			ISymbol[] symbols = (await _symbolRepository
					.GetSeveralSymbolModelsByNames(symbolNames, cancellationToken))
				.SymbolModels
				.Where(s => s.IsEnabled && !s.IsArchived)
				.ToArray();

			UpdateItems(symbols);

			_logger.Info("symbols updated: " + string.Join(", ", symbols.Select(symbol => symbol.Name))
						 + ". CurrentWatchList: " + currentWatchlist.Name);

			IsLoading = false;
			// Raised after every completed load, whether or not the order actually changed.
			SymbolsOrderChanged.Raise();
		}

		/// <summary>
		/// Reconciles by name: with Items A,B and server symbols B,C, A is removed and disposed, C
		/// is added, and B keeps its existing wrapper.
		/// </summary>
		private void UpdateItems(ISymbol[] symbols)
		{
			IEnumerable<IWatchlistSymbolWrapper> removeSymbols = Items.Where(i =>
				symbols.All(symbol => i.WatchlistSymbolItem.Name != symbol.Name));

			IEnumerable<ISymbol> addSymbols = symbols.Where(s => Items.All(symbol => s.Name != symbol.WatchlistSymbolItem.Name));

			DeleteItems(removeSymbols);
			AddItems(addSymbols);

			// Once the server list is applied the cache repository is cleared, and the cache
			// service receives each item's new sort order instead.
			_watchListCacheRepository.Clear();
			UpdateSortOrder(symbols);

			_logger.Info($"Server symbols applied. Count: {removeSymbols.Count() + addSymbols.Count()}");
		}

		/// <summary>
		/// Sort order is the symbol's index in the server list; for example, server order C,B gives
		/// C 0 and B 1.
		/// </summary>
		private void UpdateSortOrder(IEnumerable<ISymbol> symbols)
		{
			foreach (IWatchlistSymbolWrapper item in Items)
			{
				int sortOrder = symbols.IndexOf(s => s.Name == item.WatchlistSymbolItem.Name);
				item.WatchlistSymbolItem.SortOrder = sortOrder;
				_watchlistSymbolsCacheService.UpdateSortOrder(item.WatchlistSymbolItem, sortOrder);
			}
		}

		private void AddItems(IEnumerable<ISymbol> symbols)
		{
			IWatchlistSymbolWrapper[] watchlistSymbols = symbols.Select(CreateWatchlistSymbolFromSymbolModel).ToArray();
			Items.AddRange(watchlistSymbols);
		}

		private void DeleteItems(IEnumerable<IWatchlistSymbolWrapper> symbols)
		{
			// Materialized once, so the same wrappers that are removed from Items are also the
			// ones disposed.
			IWatchlistSymbolWrapper[] itemsToDelete = symbols.ToArray();
			Items.RemoveRange(itemsToDelete);
			itemsToDelete.DisposeAll();
		}

		/// <summary>
		/// Server symbols are turned into mementos through the cache repository, so they reach the
		/// wrapper factory by the same path as cached items.
		/// </summary>
		private IWatchlistSymbolWrapper CreateWatchlistSymbolFromSymbolModel(ISymbol symbolModel)
		{
			WatchlistSymbolMemento memento = _watchListCacheRepository.GetMemento(symbolModel);
			return _watchListSymbolFactory.Create(memento);
		}

		private IWatchlistSymbolWrapper CreateWatchlistSymbolFromMemento(WatchlistSymbolMemento memento)
		{
			return _watchListSymbolFactory.Create(memento);
		}

		private void CancelInitialization()
		{
			// Nothing to cancel before the first load has started.
			if (_initializationTokenSource == null)
				return;

			_logger.Info(nameof(CancelInitialization));
			_initializationTokenSource.Cancel();
		}

		/// <summary>
		/// Unsubscribes from every trigger before cancelling the running load so no new load can
		/// start afterwards, then releases the owned value source and every wrapper.
		/// </summary>
		public void Dispose()
		{
			ThreadAssert.IsMain();

			_currentWatchlistRepository.CurrentChanged -= InitializeAsync;
			_symbolRepository.IsReadyChanged -= InitializeAsync;
			_currentWatchlistRepository.SortOrderChanged -= InitializeAsync;
			_currentWatchlistRepository.SymbolsChanged -= InitializeAsync;
			_shouldFilterWatchlistForTutorialValueSource.Invalidated -= OnShouldFilterWatchlistForTutorialValueSourceInvalidated;

			CancelInitialization();

			_shouldFilterWatchlistForTutorialValueSource.Dispose();

			Items.DisposeAll();
		}
	}
}
