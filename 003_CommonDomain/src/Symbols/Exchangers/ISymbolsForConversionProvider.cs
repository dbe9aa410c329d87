/*
 * Asynchronously finds the symbols used to convert one asset into another, behind a ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers {
	public interface ISymbolsForConversionProvider : IReadyStatusProvider {
		IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to);
	}
}
