/*
 * Sort direction for history filters: Ascending is 0 and Descending is 1.
 */
namespace Common.Domain.Trade.History
{
	public enum HistoryFilterSortingType
	{
		Ascending = 0,
		Descending
	}
}
