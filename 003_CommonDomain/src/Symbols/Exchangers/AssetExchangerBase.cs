/*
 * Converts amounts through the quotes of one symbol. The constructor registers for that symbol's
 * quote changes and turns each one into an exchange rate change event. Subclasses supply the
 * conversion and the can-exchange test, and they raise the can-exchange event themselves through
 * RaiseCanExchangeChanged.
 */
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Exchangers
{
	/// <summary>
	/// Base of the exchangers that convert through the quotes of one symbol: each quote change of
	/// that symbol is reported as an exchange rate change.
	/// </summary>
	public abstract class AssetExchangerBase : IAssetExchanger, IQuotesChangedListener
	{
		private readonly Event<IExchangeRateChangedListener> _exchangeRateChangedEvent = new Event<IExchangeRateChangedListener>();
		private readonly Event<ICanExchangeChangedListener> _canExchangeChangedEvent = new Event<ICanExchangeChangedListener>();

		protected AssetExchangerBase(ISymbol symbol)
		{
			RelatedSymbols = new[] { symbol };
			symbol.QuotesChangedEvent.AddListener(this);
		}

		public IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent => _exchangeRateChangedEvent;

		public IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent => _canExchangeChangedEvent;

		/// <summary>
		/// Recomputed on every read; nothing is cached here.
		/// </summary>
		public bool CanExchange => CalculateCanExchange();

		public IEnumerable<ISymbol> RelatedSymbols { get; }

		public decimal Exchange(decimal value)
		{
			return ExchangeImpl(value);
		}

		public virtual void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
		{
			// Fires for any change flags, even when only high or low moved; a subclass can
			// override this to filter.
			_exchangeRateChangedEvent.ForEachListener(l => l.OnExchangeRateChanged(this));
		}

		protected void RaiseCanExchangeChanged()
		{
			_canExchangeChangedEvent.ForEachListener(l => l.OnCanExchangeChanged());
		}

		protected abstract decimal ExchangeImpl(decimal value);

		protected abstract bool CalculateCanExchange();
	}
}
