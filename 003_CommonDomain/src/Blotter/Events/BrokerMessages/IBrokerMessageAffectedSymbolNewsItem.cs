/*
 * A broker-message news item that also names one affected symbol as a string.
 */
using Common.Domain.Blotter.Events.FxStreetNews;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
	public interface IBrokerMessageAffectedSymbolNewsItem : IBrokerMessageNewsItem
	{
		string Symbol { get; }
	}
}
