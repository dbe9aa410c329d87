/*
 * Pairs a pattern record with the symbol model it concerns.
 */
using Common.Domain.Autochartist;
using Common.Domain.Symbols;

namespace Common.Domain.Blotter.Events
{
	public interface IAutochartistBlotterItem : IBlotterItem
	{
		IAutochartist Autochartist { get; }

		ISymbol SymbolModel { get; }
	}
}
