/*
 * Base broker news item. It passes the id, item type, UTC time and analytics type to
 * BlotterItemBase, and keeps the title, image URL, summary and HTML description as get-only
 * strings, unchecked.
 */
namespace Common.Domain.Blotter.Events.BrokerMessages
{
	public class BrokerMessageNewsItem: BlotterItemBase, IBrokerMessageNewsItem
	{
		public BrokerMessageNewsItem(
			long dynamicAndNotUniqueId,
			BlotterItemType itemType,
			System.DateTime utcItemTime,
			string analyticItemType,
			string title,
			string imageUrl,
			string summary,
			string htmlDescription)

			:base(dynamicAndNotUniqueId,itemType,utcItemTime,analyticItemType)
		{
			Title = title;
			ImageUrl = imageUrl;
			Summary = summary;
			HtmlDescription = htmlDescription;
		}

		public string Title { get; }
		public string ImageUrl { get; }
		public string Summary { get; }
		public string HtmlDescription { get; }
	}
}
