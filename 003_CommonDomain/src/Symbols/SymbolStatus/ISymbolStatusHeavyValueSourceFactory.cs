/*
 * Declares a factory that builds a per-dependency ISymbolStatus value source for one symbol.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.SymbolStatus
{
	public interface ISymbolStatusHeavyValueSourceFactory
	{
		IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel);
	}
}
