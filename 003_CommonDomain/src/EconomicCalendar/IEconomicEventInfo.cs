/*
 * A read-only economic calendar event with its id, currency, country, volatility, UTC time, name,
 * category, all-day flag, and plain and HTML descriptions. The actual, consensus and previous
 * results are nullable decimals, so a missing figure reads as null rather than zero, and Unit
 * labels those figures.
 */
using System;

namespace Common.Domain.EconomicCalendar
{
    public interface IEconomicEventInfo : IEconomicCalendarItemInfo
    {
        string Id { get; }

        string Currency { get; }

        string CountryCode { get; }

        int Volatility { get; }

        DateTime UtcDateTime { get; }

        string Name { get; }

        decimal? ActualResult { get; }

        decimal? ConsensusResult { get; }

        decimal? PreviousResult { get; }

        string Unit { get; }

        string HtmlDescription { get; }

        string Description { get; }

        EconomicEventType Type { get; }

        bool IsAllDay { get; }
    }
}
