using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Trade.History
{
	public interface IHistoryFilterDateRangeService : IReadyStatusProvider
	{
		(DateTime fromDateUtc, DateTime toTimeUtc) CalculateRangeInUserTime(IHistoryFilterSymbolSettings settings);
		bool IsWithinRange(IHistoryFilterSymbolSettings settings, DateTime dateTimeInUtc);
	}
}
