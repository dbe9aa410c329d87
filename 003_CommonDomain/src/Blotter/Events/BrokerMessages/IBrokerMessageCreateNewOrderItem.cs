/*
 * A broker-message news item that carries a symbol model and a trade side for a new order.
 */
using Common.Domain.Blotter.Events.FxStreetNews;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
	public interface IBrokerMessageCreateNewOrderItem : IBrokerMessageNewsItem
	{
		ISymbol SymbolModel { get; }

		TradeSide TradeSide { get; }
	}
}
