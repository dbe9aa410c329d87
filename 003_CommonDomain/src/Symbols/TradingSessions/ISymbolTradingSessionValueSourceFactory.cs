/*
 * Declares a factory of per-symbol value sources that yield a nullable boolean.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.TradingSessions
{
	public interface ISymbolTradingSessionValueSourceFactory
	{
		IValueSourcePerDependency<bool?> CreateValueSource(ISymbol symbol);
	}
}
