using System;
using System.Globalization;

namespace Mobile.ViewModels.Chart.Axes
{
    /// <summary>
    /// The text of a time axis label: the time alone when the previous label was on the same day,
    /// else the date too; the first label also names the user's time zone.
    /// </summary>
    public sealed class XAxisDateLabelBuilder
    {
        public string FormatDate(DateTime userDateTime, DateTime? previousLabelDateTime, TimeSpan userTimeOffset)
        {
            var culture = CultureInfo.InvariantCulture;
            if (previousLabelDateTime == null)
                return $"{userDateTime.ToString("dd MMM HH:mm", culture)}, UTC{(userTimeOffset < TimeSpan.Zero ? "-" : "+")}{userTimeOffset.Duration():h\\:mm}";
            if (previousLabelDateTime.Value.Date == userDateTime.Date)
                return userDateTime.ToString("HH:mm", culture);
            if (previousLabelDateTime.Value.Year != userDateTime.Year)
                return userDateTime.ToString("dd MMM yyyy", culture);
            return userDateTime.ToString("dd MMM HH:mm", culture);
        }

        /// <summary>A day's label on its own (the copy charts' daily axes).</summary>
        public static string FormatDate(DateTime userDateTime) => userDateTime.ToString("dd MMM yyyy", CultureInfo.InvariantCulture);
    }

    /// <summary>Where the time axis puts its labels, the same on every platform.</summary>
    public static class CrossPlatformXAxis
    {
        /// <summary>
        /// The first grid index (a multiple of indexDistance) at or right of x whose label of textWidth
        /// still has room after x; null when the chart has no bars there.
        /// </summary>
        public static int? GetGridIndex(IDateTimeTransformationCalculator calculator, IDateTimeTransformation transformation,
            double x, double textWidth, int indexDistance)
        {
            if (indexDistance <= 0 || transformation.RecordCount == 0)
                return null;
            var index = (int)Math.Ceiling(calculator.GetIndexByPixel(transformation, x + textWidth / 2));
            index = Math.Max(0, index);
            var remainder = index % indexDistance;
            if (remainder != 0)
                index += indexDistance - remainder;
            return index < transformation.RecordCount ? index : null;
        }
    }
}
