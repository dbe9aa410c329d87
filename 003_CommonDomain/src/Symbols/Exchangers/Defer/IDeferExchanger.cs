/*
 * Converts amounts between two assets once an exchanger is available, reporting CanExchange,
 * ExchangeRate and IsFaulted, raising a changed event and fetching related symbols asynchronously;
 * disposable.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.Defer {
	public interface IDeferExchanger : IDisposable {
		bool CanExchange { get; }
		IEvent<IDeferExchangerChangedListener> ChangedEvent { get; }
		decimal Exchange(decimal value);
		IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols();
		decimal? ExchangeRate { get; }
		bool IsFaulted { get; }
		string GetTroubleshootingState();
	}
}
