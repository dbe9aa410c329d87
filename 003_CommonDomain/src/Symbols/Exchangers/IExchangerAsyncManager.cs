/*
 * Asynchronously creates an exchanger between two assets for a trading account; unlike the
 * factory, it takes a trader and no cancellation token.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers {
	public interface IExchangerAsyncManager : IReadyStatusProvider {
		IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, ITradingAccountInfo trader);
	}
}
