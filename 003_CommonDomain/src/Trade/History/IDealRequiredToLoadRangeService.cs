using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Trade.History
{
	public interface IDealRequiredToLoadRangeService : IReadyStatusProvider
	{
		(DateTime fromTimeUtc, DateTime toTimeUtc) CalculateRangeForRequestIncludingCache(IEnumerable<IHistoryFilterSymbolSettings> settings);
	}
}
