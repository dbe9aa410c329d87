/*
 * Broker news item that also carries a symbol model and a trade side. The eight shared fields go
 * to BrokerMessageNewsItem, and the two extras become get-only properties.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
    public class BrokerMessageCreateNewOrderItem : BrokerMessageNewsItem, IBrokerMessageCreateNewOrderItem
    {
        public BrokerMessageCreateNewOrderItem(long dynamicAndNotUniqueId, BlotterItemType itemType,
            System.DateTime utcItemTime, string analyticItemType, string title, string imageUrl, string summary,
            string htmlDescription, ISymbol symbolModel, Traders.TradeSide tradeSide)

            : base(dynamicAndNotUniqueId, itemType, utcItemTime, analyticItemType, title, imageUrl, summary,
                htmlDescription)
        {
            // Both values are stored as given; a null symbol is not rejected.
            SymbolModel = symbolModel;
            TradeSide = tradeSide;
        }

        public ISymbol SymbolModel { get; }
        public Traders.TradeSide TradeSide { get; }
    }
}
