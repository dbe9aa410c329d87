/*
 * Pairs a trading-signal target with the symbol model it concerns.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;

namespace Common.Domain.Blotter.Events
{
	public interface ITargetBlotterItem : IBlotterItem
	{
		ITradingCentralTarget TradingCentralTarget { get; }

		ISymbol SymbolModel { get; }
	}
}
