/*
 * Asynchronously looks up the dynamic leverage for a symbol, returning a promise result; readiness
 * comes through the ready-status interfaces.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;

namespace Common.Domain.Symbols {
	public interface IDynamicLeverageRepository : IReadyStatusProvider, IReadyStatusProviderBase {
		IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbolModel);
	}
}
