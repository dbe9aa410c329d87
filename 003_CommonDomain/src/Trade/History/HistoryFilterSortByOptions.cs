/*
 * Lists the history sort columns, numbered from 0 starting with ClosingTime.
 */
namespace Common.Domain.Trade.History
{
	public enum HistoryFilterSortByOptions
	{
		ClosingTime = 0,
		OpeningTime,
		Symbol,
		Direction,
		Size,
		NetPL
	}
}
