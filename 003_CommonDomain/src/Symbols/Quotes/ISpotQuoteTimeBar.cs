/*
 * A time bar of spot quotes with UTC start and last-update times, volume, low, open, high and
 * period.
 */
using System;
using Common.Domain.TrendBars;

namespace Common.Domain.Symbols.Quotes {
	public interface ISpotQuoteTimeBar {
		DateTime UtcTimestamp { get; }
		DateTime UtcLastUpdate { get; }
		long Volume { get; }
		double Low { get; }
		double Open { get; }
		double High { get; }
		TimeFrame Period { get; }
	}
}
