/*
 * Declares one filter setting: a period, a sort column, a sort direction and a UTC from-to pair.
 */
using System;

namespace Common.Domain.Trade.History
{
	public interface IHistoryFilterSymbolSettings
	{
		HistoryFilterPeriod Period { get; }

		HistoryFilterSortByOptions SortBy { get; }

		HistoryFilterSortingType SortingType { get; }

		DateTime FromDateUtc { get; }

		DateTime ToDateUtc { get; }
	}
}
