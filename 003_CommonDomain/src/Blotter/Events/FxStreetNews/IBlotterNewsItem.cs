/*
 * A news blotter item with a title, an image link, a summary and an HTML body.
 */
namespace Common.Domain.Blotter.Events.FxStreetNews
{
	public interface IBlotterNewsItem : IBlotterItem
	{
		string Title { get; }

		string ImageUrl { get; }

		string Summary { get; }

		string HtmlDescription { get; }
	}
}
