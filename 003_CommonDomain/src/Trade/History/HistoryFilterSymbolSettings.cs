/*
 * Holds an immutable history filter; changes are made by copying it with some fields replaced.
 */
using System;

namespace Common.Domain.Trade.History
{
    /// <summary>A history filter as the history screens change it (a copy of the current one with one change).</summary>
    public sealed class HistoryFilterSymbolSettings : IHistoryFilterSymbolSettings
    {
        public HistoryFilterSymbolSettings(HistoryFilterPeriod period, HistoryFilterSortByOptions sortBy, HistoryFilterSortingType sortingType, DateTime fromDateUtc, DateTime toDateUtc)
        {
            Period = period;
            SortBy = sortBy;
            SortingType = sortingType;
            FromDateUtc = fromDateUtc;
            ToDateUtc = toDateUtc;
        }

        public HistoryFilterPeriod Period { get; }
        public HistoryFilterSortByOptions SortBy { get; }
        public HistoryFilterSortingType SortingType { get; }
        public DateTime FromDateUtc { get; }
        public DateTime ToDateUtc { get; }

        /// <summary>
        /// A new instance on every read, with both dates set to the current UTC day, so reads on
        /// either side of midnight differ.
        /// </summary>
        public static HistoryFilterSymbolSettings Default => new HistoryFilterSymbolSettings(HistoryFilterPeriod.CurrentWeek, HistoryFilterSortByOptions.ClosingTime,
                                                                                             HistoryFilterSortingType.Descending, DateTime.UtcNow.Date, DateTime.UtcNow.Date);

        /// <summary>
        /// Copies any filter into this concrete type so that With can be called on it.
        /// </summary>
        public static HistoryFilterSymbolSettings From(IHistoryFilterSymbolSettings s) => new HistoryFilterSymbolSettings(s.Period, s.SortBy, s.SortingType, s.FromDateUtc, s.ToDateUtc);

        /// <summary>
        /// Each argument left null keeps the current value, so a call changes only the fields it
        /// names; With(sortBy: ...) keeps period, order and dates.
        /// </summary>
        public HistoryFilterSymbolSettings With(HistoryFilterPeriod? period = null, HistoryFilterSortByOptions? sortBy = null, HistoryFilterSortingType? sortingType = null,
                                                DateTime? fromDateUtc = null, DateTime? toDateUtc = null)
            => new HistoryFilterSymbolSettings(period ?? Period, sortBy ?? SortBy, sortingType ?? SortingType, fromDateUtc ?? FromDateUtc, toDateUtc ?? ToDateUtc);
    }
}
