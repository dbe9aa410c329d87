/*
 * News blotter item with the same eight constructor fields as the broker message item, but derived
 * directly from BlotterItemBase rather than from that item. Its four text values are stored as
 * given, with no checks.
 */
namespace Common.Domain.Blotter.Events.FxStreetNews
{
    public class FxStreetNewsItem: BlotterItemBase, IFxStreetNewsItem
    {
        public FxStreetNewsItem(long dynamicAndNotUniqueId, BlotterItemType itemType, System.DateTime utcItemTime,
            string analyticItemType, string title, string imageUrl, string summary, string htmlDescription)

            : base(dynamicAndNotUniqueId, itemType, utcItemTime, analyticItemType)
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
