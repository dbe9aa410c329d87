/*
 * Wraps a server symbol as a watchlist item. It mirrors the symbol's bid, ask, high and low
 * quotes, trend directions, daily change and status, and writes each new value to the watchlist
 * symbols cache service. The constructor caches the initial daily change and status, subscribes to
 * the symbol's events and both value sources, and then copies the current quotes. Later quote
 * notifications update only the quotes marked as changed, then raise QuotesChanged. Dispose
 * detaches every subscription and disposes the two value sources this item created.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Watchlist
{
	public sealed class ServerWatchlistSymbolItem : IWatchlistSymbolItem, IIsReadyChangedListener, IQuotesChangedListener
	{
		private readonly IWatchlistSymbolsCacheService _cacheService;
		private readonly ISymbol _symbolModel;
		private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;
		/// <summary>
		/// Each quote stays null until its first non-null value, and after that it is never cleared
		/// because the setters ignore null.
		/// </summary>
		private Quote? _ask;
		private Quote? _bid;
		private Quote? _high;
		private Quote? _low;

		public ServerWatchlistSymbolItem(ISymbol symbolModel,
			ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
			IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
			IWatchlistSymbolsCacheService watchlistSymbolsCacheService)
		{
			_symbolModel = symbolModel;
			_cacheService = watchlistSymbolsCacheService;
			DailyChange = priceDeviationValueSourceFactory.CreateDailyChange(symbolModel);
			_symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(symbolModel);

			// Cached before any subscription, so the cache holds daily change and status even if
			// no invalidation ever arrives.
			CacheDailyChange();
			CacheSymbolStatus();

			symbolModel.QuotesChangedEvent.AddListener(this, true);
			symbolModel.AskDirectionChanged += RaiseAskDirectionChanged;
			symbolModel.BidDirectionChanged += RaiseBidDirectionChanged;
			symbolModel.IsReadyChangedEvent.AddListener(this, true);

			// Quotes are copied after subscribing; each non-null value is also written to the
			// cache.
			Bid = symbolModel.Bid;
			Ask = symbolModel.Ask;
			High = symbolModel.High;
			Low = symbolModel.Low;

			DailyChange.Invalidated += OnDailyChangeInvalidated;
			_symbolStatusValueSource.Invalidated += OnSymbolStatusChanged;
		}

		/// <summary>
		/// The direction getters return Same while the symbol is not ready, so a readiness change
		/// re-raises both direction events and listeners read the real directions.
		/// </summary>
		public void OnIsReadyChanged(IReadyStatusProvider sender)
		{
			RaiseAskDirectionChanged();
			RaiseBidDirectionChanged();
		}

		/// <summary>
		/// Example: if the flags report only an ask change, only Ask is reread and cached, but
		/// QuotesChanged still passes all the flags on.
		/// </summary>
		void IQuotesChangedListener.OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
		{
			if (quoteChangedFlags.WasAskChanged)
				Ask = _symbolModel.Ask;

			if (quoteChangedFlags.WasBidChanged)
				Bid = _symbolModel.Bid;

			if (quoteChangedFlags.WasLowChanged)
				Low = _symbolModel.Low;

			if (quoteChangedFlags.WasHighChanged)
				High = _symbolModel.High;

			QuotesChanged.Raise(quoteChangedFlags);
		}

		public Quote? Bid
		{
			get { return _bid; }
			private set
			{
				// A null quote keeps the last known bid, so a missing value never erases the
				// cached one.
				if (value == null)
					return;

				_bid = value;
				_cacheService.UpdateBid(this, _bid.Value.Value);
			}
		}

		public Quote? Ask
		{
			get { return _ask; }
			private set
			{
				if (value == null)
					return;

				_ask = value;
				_cacheService.UpdateAsk(this, _ask.Value.Value);
			}
		}

		public Quote? High
		{
			get { return _high; }
			private set
			{
				if (value == null)
					return;

				_high = value;
				_cacheService.UpdateHigh(this, _high.Value.Value);
			}
		}

		public Quote? Low
		{
			get { return _low; }
			private set
			{
				if (value == null)
					return;

				_low = value;
				_cacheService.UpdateLow(this, _low.Value.Value);
			}
		}

		public string Name => _symbolModel.Name;
		public IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }

		/// <summary>
		/// Read from the status value source on each access; nothing is stored here.
		/// </summary>
		public SymbolState SymbolState => _symbolStatusValueSource.Value.SymbolState;

		public event System.Action SymbolStateChanged;

		public TrendDirection AskDirection
		{
			get { return _symbolModel.IsReady ? _symbolModel.AskDirection : TrendDirection.Same; }
		}

		public TrendDirection BidDirection
		{
			get { return _symbolModel.IsReady ? _symbolModel.BidDirection : TrendDirection.Same; }
		}

		public DigitsInfo DigitsInfo => _symbolModel.DigitsInfo;

		/// <summary>
		/// Assigned from outside, for example by the owning repository from the server list index.
		/// </summary>
		public int SortOrder { get; set; }
		public event System.Action<IQuoteChangedFlags> QuotesChanged;
		public event System.Action AskDirectionChanged;
		public event System.Action BidDirectionChanged;

		/// <summary>
		/// Returns the wrapped model.
		/// </summary>
		public ISymbol TryGetSymbolModel()
		{
			return _symbolModel;
		}

		private void OnDailyChangeInvalidated()
		{
			CacheDailyChange();
		}

		private void OnSymbolStatusChanged()
		{
			CacheSymbolStatus();
			SymbolStateChanged.Raise();
		}

		private void CacheSymbolStatus()
		{
			_cacheService.UpdateSymbolStatus(this, SymbolState);
		}

		private void CacheDailyChange()
		{
			// With no daily change yet, caching is skipped and the previously cached value stays.
			if (DailyChange.Value == null)
				return;

			PriceDeviation priceDeviation = DailyChange.Value.Value;
			_cacheService.UpdateDailyChange(this, priceDeviation.PriceDeviationInPips,
				priceDeviation.PriceDeviationInPercentage);
		}

		private void RaiseBidDirectionChanged()
		{
			BidDirectionChanged.Raise();
		}

		private void RaiseAskDirectionChanged()
		{
			AskDirectionChanged.Raise();
		}

		/// <summary>
		/// Removes the same listeners and handlers the constructor added, then disposes the value
		/// sources this item created.
		/// </summary>
		public void Dispose()
		{
			_symbolModel.QuotesChangedEvent.RemoveListener(this);
			_symbolModel.AskDirectionChanged -= RaiseAskDirectionChanged;
			_symbolModel.BidDirectionChanged -= RaiseBidDirectionChanged;
			_symbolModel.IsReadyChangedEvent.RemoveListener(this);

			DailyChange.Invalidated -= OnDailyChangeInvalidated;
			_symbolStatusValueSource.Invalidated -= OnSymbolStatusChanged;

			DailyChange.Dispose();
			_symbolStatusValueSource.Dispose();
		}
	}
}
