/*
 * Declares two From-To date range computations for deal history, each returned as a named tuple.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Trade.History
{
	/// <summary>
	/// The request variant mixes user-time now with UTC inputs, while the second variant works
	/// entirely in user time.
	/// </summary>
	public interface IClosingLightDealRangeCalculator
	{
		(DateTime From, DateTime To) CalculateRangeForRequestIncludingCache(DateTime nowInUserTime, DateTime futureUtc, DateTime registrationDateUtc,
			IEnumerable<IHistoryFilterSymbolSettings> allSettings);

		(DateTime From, DateTime To) CalculateRangeInUserTime(DateTime settingsFromInUserTime, DateTime settingsToInUserTime,
			HistoryFilterPeriod period, DateTime nowInUserTime, DateTime accountRegistrationDateTimeInUserTime1);
	}
}
