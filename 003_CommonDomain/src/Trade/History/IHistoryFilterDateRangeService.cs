/*
 * Resolves one filter setting into a user-time range and tests whether a UTC moment falls inside
 * it.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Trade.History
{
	public interface IHistoryFilterDateRangeService : IReadyStatusProvider
	{
		(DateTime From, DateTime To) CalculateRangeInUserTime(IHistoryFilterSymbolSettings settings);
		bool IsWithinRange(IHistoryFilterSymbolSettings settings, DateTime dateTimeInUtc);
	}
}
