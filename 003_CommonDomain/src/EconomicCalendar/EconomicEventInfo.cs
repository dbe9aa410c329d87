/*
 * Copies one calendar entry from the hub's message into an immutable object, converting the
 * timestamp, the optional results and the event type on the way.
 */
using System;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Domain.EconomicCalendar
{
	/// <summary>An event of the economic calendar as the hub lists it.</summary>
	public class EconomicEventInfo : IEconomicEventInfo
	{
		public EconomicEventInfo(ProtoCIDNews news)
		{
			Id = news.IdNews;
			Currency = news.Currency;
			CountryCode = news.Country;
			Volatility = news.Volatility;
			// The timestamp is in Unix milliseconds; the result is a UTC DateTime.
			UtcDateTime = DateTimeOffset.FromUnixTimeMilliseconds(news.Timestamp).UtcDateTime;
			Name = news.Name;
			// The ShouldSerialize check serves as the presence test, so a result the message does
			// not carry becomes null instead of 0.
			ActualResult = news.ShouldSerializeActualResult() ? (decimal) news.ActualResult : (decimal?) null;
			ConsensusResult = news.ShouldSerializeConsensusResult() ? (decimal) news.ConsensusResult : (decimal?) null;
			PreviousResult = news.ShouldSerializePreviousResult() ? (decimal) news.PreviousResult : (decimal?) null;
			Unit = news.Unit;
			HtmlDescription = news.HtmlDescription;
			Description = news.Description;
			// Cast by number, so EconomicEventType must keep the protocol's values.
			Type = (EconomicEventType) (int) news.NewsType;
			IsAllDay = news.IsAllDay;
		}

		public string Id { get; }
		public string Currency { get; }
		public string CountryCode { get; }
		public int Volatility { get; }
		public DateTime UtcDateTime { get; }
		public string Name { get; }
		public decimal? ActualResult { get; }
		public decimal? ConsensusResult { get; }
		public decimal? PreviousResult { get; }
		public string Unit { get; }
		public string HtmlDescription { get; }
		public string Description { get; }
		public EconomicEventType Type { get; }
		public bool IsAllDay { get; }
	}
}
