using System;
using System.Collections.Generic;

namespace Common.Domain.Trade.History
{
	public interface IClosingLightDealRangeCalculator
	{
		(DateTime fromTimeUtc, DateTime toTimeUtc) CalculateRangeForRequestIncludingCache(DateTime nowInUserTime, DateTime futureUtc, DateTime registrationDateUtc,
			IEnumerable<IHistoryFilterSymbolSettings> allSettings);

		(DateTime fromInUserTime, DateTime toInUserTime) CalculateRangeInUserTime(DateTime settingsFromInUserTime, DateTime settingsToInUserTime,
			HistoryFilterPeriod period, DateTime nowInUserTime, DateTime accountRegistrationDateTimeInUserTime1);
	}
}
