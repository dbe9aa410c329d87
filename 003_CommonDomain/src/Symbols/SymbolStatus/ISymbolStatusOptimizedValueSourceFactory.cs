/*
 * Declares a factory with the same signature, building a per-dependency ISymbolStatus value source
 * per symbol.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.SymbolStatus
{
	public interface ISymbolStatusOptimizedValueSourceFactory
	{
		IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel);
	}
}
