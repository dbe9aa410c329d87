/*
 * Turns a currency string into an affected-symbol repository, which is disposable.
 */
namespace Common.Domain.Symbols.AffectedSymbols {
	public interface IAffectedSymbolRepositoryFactory {
		IAffectedSymbolRepository Create(string currency);
	}
}
