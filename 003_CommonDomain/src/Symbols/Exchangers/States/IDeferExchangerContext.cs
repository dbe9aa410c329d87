/*
 * Context shared by the states of a deferred exchanger. It exposes the from and to assets and the
 * trader. It builds each kind of state through its Create methods: initialized, disconnected,
 * failed, requesting, obsolete assets and disposed. It receives callbacks when an exchanger or
 * related symbols arrive or fail, when the manager becomes ready, or when something changes.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.States {
	public interface IDeferExchangerContext {
		IAsset FromAsset { get; }
		IAsset ToAsset { get; }
		ITradingAccountInfo Trader { get; }
		void OnChanged();
		void OnRelatedSymbolsReceived(IEnumerable<ISymbol> symbols);
		void OnFailedToReceiveRelatedSymbols();
		IDeferExchangerState CreateInitialized(IAssetExchanger assetExchanger);
		IDeferExchangerState CreateDisconnected();
		IDeferExchangerState CreateFailed();
		IDeferExchangerState CreateRequesting(IPromise<CreateExchangerResult> createExchangerPromise);
		IDeferExchangerState CreateObsoleteAssetsState();
		void OnExchangerReceived(IAssetExchanger assetExchanger);
		void OnFailedToReceiveExchanger();
		void OnExchangerAsyncManagerReady();
		IDeferExchangerState CreateDisposed();
	}
}
