using Common.Domain.Blotter.Events.FxStreetNews;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
	/// <summary>
	/// A message from the broker shown in the blotter as a news entry.
	/// </summary>
	public interface IBrokerMessageNewsItem : IBlotterNewsItem
	{
	}
}
