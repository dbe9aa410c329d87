/*
 * Extension helpers for history filter settings: they recognize the default filter, format
 * settings for the log, and compare two settings by period or by sorting separately.
 */
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade.History
{
    public static class HistoryFilterSymbolSettingsExtensions
    {
        /// <summary>
        /// CurrentWeek sorted by closing time (the default sorting), descending, counts as the default filter.
        /// </summary>
        public static bool IsDefault(this IHistoryFilterSymbolSettings settings)
        {
            return settings.Period        == HistoryFilterPeriod.CurrentWeek
                   && settings.SortBy        == HistoryFilterSortByOptions.ClosingTime
                   && settings.SortingType  == HistoryFilterSortingType.Descending;
        }

        public static string FormatForLog(this IHistoryFilterSymbolSettings self)
        {
            // Dates only matter for CustomRange, so other periods log just their name.
            if (self.Period == HistoryFilterPeriod.CustomRange)
            {
                return $"period:`{self.Period}`, from:`{self.FromDateUtc}`, to:`{self.ToDateUtc}`";
            }

            return $"period:`{self.Period}`";
        }

        public static bool HasEqualPeriod(this IHistoryFilterSymbolSettings self, IHistoryFilterSymbolSettings other)
        {
            // From and To are compared even for periods other than CustomRange, so two Today
            // settings with different stored dates are not equal.
            return self.Period == other.Period &&
                   self.FromDateUtc == other.FromDateUtc &&
                   self.ToDateUtc == other.ToDateUtc;
        }

        public static bool HasEqualSorting(this IHistoryFilterSymbolSettings self, IHistoryFilterSymbolSettings other)
        {
            // Period and dates play no part here; only the sort field and the sort direction are
            // compared.
            return self.SortBy == other.SortBy &&
                   self.SortingType == other.SortingType;
        }
    }
}
