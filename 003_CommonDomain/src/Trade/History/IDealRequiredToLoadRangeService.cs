/*
 * Reduces a set of history filter settings to one From-To range, and reports readiness.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Trade.History
{
	public interface IDealRequiredToLoadRangeService : IReadyStatusProvider
	{
		(DateTime From, DateTime To) CalculateRangeForRequestIncludingCache(IEnumerable<IHistoryFilterSymbolSettings> settings);
	}
}
