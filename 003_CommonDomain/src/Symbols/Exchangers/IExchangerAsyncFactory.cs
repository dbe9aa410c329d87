/*
 * Asynchronously creates an exchanger between two assets behind a ready status; the cancellation
 * token is optional and defaults to null.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers {
	public interface IExchangerAsyncFactory : IReadyStatusProvider {
		IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, CancellationToken? cancellationToken = null);
	}
}
