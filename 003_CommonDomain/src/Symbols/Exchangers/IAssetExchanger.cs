/*
 * Converts values between two assets, lists the symbols the conversion depends on, and has
 * separate events for rate changes and for availability changes.
 */
using System.Collections.Generic;
using Common.Domain.Application.Events;

namespace Common.Domain.Symbols.Exchangers {
	public interface IAssetExchanger {
		IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent { get; }
		bool CanExchange { get; }
		IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent { get; }
		IEnumerable<ISymbol> RelatedSymbols { get; }
		decimal Exchange(decimal value);
	}
}
