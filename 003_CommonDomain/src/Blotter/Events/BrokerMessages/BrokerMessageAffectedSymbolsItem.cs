/*
 * Broker news item that also names one symbol: the eight shared fields go to
 * BrokerMessageNewsItem, and the extra string is exposed as Symbol.
 */
namespace Common.Domain.Blotter.Events.BrokerMessages
{
    public class BrokerMessageAffectedSymbolsItem : BrokerMessageNewsItem, IBrokerMessageAffectedSymbolNewsItem
    {
        public BrokerMessageAffectedSymbolsItem(long dynamicAndNotUniqueId, BlotterItemType itemType,
            System.DateTime utcItemTime, string analyticItemType, string title, string imageUrl, string summary,
            string htmlDescription, string symbolModel)

            : base(dynamicAndNotUniqueId, itemType, utcItemTime, analyticItemType, title, imageUrl, summary,
                htmlDescription)
        {
            // Holds the symbol as plain text, not as a symbol model.
            Symbol = symbolModel;
        }

        public string Symbol { get; }
    }
}
