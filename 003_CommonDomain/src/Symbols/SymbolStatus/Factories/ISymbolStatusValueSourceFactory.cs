/*
 * Declares two ways to get a per-dependency ISymbolStatus value source: one built from a symbol,
 * and one that takes no arguments.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.SymbolStatus.Factories
{
	public interface ISymbolStatusValueSourceFactory
	{
		IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbolModel);

		IValueSourcePerDependency<ISymbolStatus> CreateAbsentConstantValueSource();
	}
}
