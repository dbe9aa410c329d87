/*
 * Drives a deferred exchanger from outside its states. It creates the initial state and fetches
 * related symbols asynchronously. It raises events when an exchanger can be requested, arrives or
 * fails, on disconnection and on change; disposable.
 */
using System;
using Common.Domain.Promises;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Symbols.Exchangers.States {
	public interface IDeferExchangerContextFacade : IDisposable {
		IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbolsAsync();
		event Action ReadyToRequestExchanger;
		event Action<IAssetExchanger> ExchangerReceived;
		event Action FailedToReceiveExchanger;
		event Action Disconnected;
		event Action Changed;
		IDeferExchangerState CreateInitialState();
	}
}
