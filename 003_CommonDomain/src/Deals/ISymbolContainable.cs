/*
 * Any object that exposes the ISymbol it belongs to.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Deals
{
	public interface ISymbolContainable
	{
		ISymbol Symbol { get; }
	}
}
