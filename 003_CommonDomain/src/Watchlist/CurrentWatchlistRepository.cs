/*
 * Tracks which watchlist is current on the main thread, and reports itself ready once both the
 * cloud and popular-markets repositories are ready. Until then it shows the cached model of the
 * last selected watchlist, or popular markets if no key was stored. When readiness or the cloud
 * list changes, UpdateState picks the stored key from the cloud list or falls back to popular
 * markets. Setting Current persists its key and name, moves the symbol and sort-order
 * subscriptions to the new model, and forwards that model's events.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Watchlist
{
	[Export(typeof(ICurrentWatchlistRepository))]
	[InstancePerApplication]
	public class CurrentWatchlistRepository : ReadyStatusProviderBase, ICurrentWatchlistRepository, ISymbolsChangedEventListener
	{
		private readonly CachedWatchlistModel _cachedWatchlistModel;
		private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
		private readonly LastSelectedWatchlistMemento _memento;
		private readonly IPersistenceService _persistenceService;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
		private readonly IWatchlistModel _popularWatchlist;
		private IWatchlistModel _current;

		public CurrentWatchlistRepository(IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository, ICloudWatchlistRepository cloudWatchlistRepository,
			LastSelectedWatchlistMemento memento, CachedWatchlistModel cachedWatchlistModel, IPersistenceService persistenceService)
			: base(ThreadKind.Main)
		{
			// Current's getter and setter also assert the main thread, so construction must happen
			// there.
			ThreadAssert.IsMain();

			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_memento = memento;
			_cachedWatchlistModel = cachedWatchlistModel;
			_persistenceService = persistenceService;
			_cloudWatchlistRepository = cloudWatchlistRepository;
			_popularWatchlist = _popularMarketsWatchlistRepository.WatchlistModel;

			// Picks an initial Current before subscribing; after that, UpdateState runs on each
			// readiness or cloud list change.
			if (!AreRepositoriesReady) {
				SetDefaultWatchlist();
			} else {
				UpdateState();
			}

			_cloudWatchlistRepository.IsReadyChanged += UpdateState;
			_cloudWatchlistRepository.Watchlists.Changed += UpdateState;
			_popularMarketsWatchlistRepository.IsReadyChanged += UpdateState;
		}

		private bool AreRepositoriesReady => _cloudWatchlistRepository.IsReady && _popularMarketsWatchlistRepository.IsReady;

		public event Action CurrentChanged;

		public IWatchlistModel? Current {
			get {
				ThreadAssert.IsMain();
				return _current;
			}
			set {
				ThreadAssert.IsMain();
				// Assigning the same model again does nothing, so repeated UpdateState calls raise
				// no extra CurrentChanged.
				if (_current == value) return;
				
				// UnsubscribeCurrent reads the old model through Current, so it must run before
				// the field is replaced.
				UnsubscribeCurrent();
				SaveToMemento(value);
				
				_logger.Info($"CTXM-11947 Current watchlist changed: {_current?.Name ?? "null"} -> {value.Name}");
				
				_current = value;
				SubscribeCurrent();
				CurrentChanged?.Invoke();
			}
		}

		public event Action SortOrderChanged;
		public event Action SymbolsChanged;

		void ISymbolsChangedEventListener.OnSymbolsChanged(string key)
		{
			SymbolsChanged?.Invoke();
		}

		/// <summary>
		/// Writes and saves only when the key or name differs. For example, switching from the
		/// cached model to a cloud model with the same key and name saves nothing.
		/// </summary>
		private void SaveToMemento(IWatchlistModel? value)
		{
			var newWatchlistKey = value.NotNull().Key;
			var newWatchlistName = value.NotNull().Name;
			if (_memento.SelectedWatchlistKey != newWatchlistKey ||
			    _memento.SelectedWatchlistName != newWatchlistName) {
				_memento.SelectedWatchlistKey = newWatchlistKey;
				_memento.SelectedWatchlistName = newWatchlistName;
				_persistenceService.SaveAsync();
			}
		}

		private void UpdateState()
		{
			if (AreRepositoriesReady) {
				var selectedWatchList =
					_cloudWatchlistRepository.Watchlists.FirstOrDefault(wl => wl.Key == _memento.SelectedWatchlistKey);
				if (selectedWatchList == null) {
					_logger.Info($"UpdateState. Watchlist with key {_memento.SelectedWatchlistKey} doesn't exist. Setting Current watchlist to Popular Markets");
					SetPopularMarketWatchlist();
				} else {
					_logger.Info($"UpdateState. Setting Current watchlist to {selectedWatchList.Key}");
					Current = selectedWatchList;
				}

				_logger.Info("UpdateState. CurrentWatchlistRepository is Ready");
				IsReady = true;
			} else {
				IsReady = false;
			}
		}

		private void SetDefaultWatchlist()
		{
			// With no stored key there is nothing for the cached model to stand for, so popular
			// markets is used instead.
			if (string.IsNullOrEmpty(_memento.SelectedWatchlistKey)) {
				_logger.Info("UpdateState. _memento.SelectedWatchListKey is null. Setting Current watchlist to Popular Markets");
				SetPopularMarketWatchlist();
				return;
			}

			Current = _cachedWatchlistModel;
		}

		private void SetPopularMarketWatchlist()
		{
			Current = _popularWatchlist;
		}

		private void SubscribeCurrent()
		{
			// Requires a non-null Current; the setter calls this only after assigning the new
			// value.
			Current.NotNull().SymbolsChangedEvent.AddListener(this, true);
			Current.NotNull().SortOrderChanged += OnCurrentWatchListSortOrderChanged;
		}

		private void UnsubscribeCurrent()
		{
			// Skipped on the first assignment, when no model is subscribed yet.
			if (Current == null) return;
			Current.SymbolsChangedEvent.RemoveListener(this);
			Current.SortOrderChanged -= OnCurrentWatchListSortOrderChanged;
		}

		private void OnCurrentWatchListSortOrderChanged()
		{
			SortOrderChanged?.Invoke();
		}

	    public void Dispose()
	    {
			// Detaches from the current model and from all three repository events, so this
			// instance stops receiving their notifications.
			UnsubscribeCurrent();
			_cloudWatchlistRepository.IsReadyChanged -= UpdateState;
			_cloudWatchlistRepository.Watchlists.Changed -= UpdateState;
			_popularMarketsWatchlistRepository.IsReadyChanged -= UpdateState;
	    }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CurrentWatchlistRepository));
	}
}
