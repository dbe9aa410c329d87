namespace Common.Domain.Blotter.Events.FxStreetNews
{
	/// <summary>
	/// An FXStreet news entry in the blotter.
	/// </summary>
	public interface IFxStreetNewsItem : IBlotterNewsItem
	{
	}
}
