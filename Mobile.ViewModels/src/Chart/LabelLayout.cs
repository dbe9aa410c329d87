using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart
{
    /// <summary>How many axis labels fit along an axis, and the gap between them.</summary>
    public static class LabelDistanceCalculator
    {
        /// <summary>The most labels of labelSize that fit in totalSize with at least minimumDistance between two of them.</summary>
        public static int CalculateVisibleLabelCount(double labelSize, double totalSize, double minimumDistance) =>
            labelSize <= 0 || totalSize < labelSize ? 0 : (int)Math.Floor((totalSize + minimumDistance) / (labelSize + minimumDistance));

        /// <summary>The gap between neighbouring labels when count labels of labelSize share totalSize, the first and last at the ends.</summary>
        public static double CalculateMarginBetweenLabels(double totalSize, double labelSize, int count) =>
            count <= 1 ? 0 : (totalSize - count * labelSize) / (count - 1);

        /// <summary>
        /// The count up to maxCount whose steps over delta are round (1, 2, 2.5 or 5 times a power of ten);
        /// maxCount when none is.
        /// </summary>
        public static int FindBetterVisibleLabelCount(double delta, int maxCount)
        {
            for (var count = maxCount; count > 2; count--)
                if (IsRound(delta / (count - 1)))
                    return count;
            return maxCount;
        }

        private static bool IsRound(double step)
        {
            if (step <= 0)
                return false;
            var power = Math.Pow(10, Math.Floor(Math.Log10(step)));
            var mantissa = Math.Round(step / power, 6);
            return mantissa == 1 || mantissa == 2 || mantissa == 2.5 || mantissa == 5 || mantissa == 10;
        }
    }

    /// <summary>Grid values of an axis.</summary>
    public static class NiceDigitsGenerator
    {
        /// <summary>Every multiple of step from min to max, rounded to the given decimals.</summary>
        public static double[] GetLines(double step, double min, double max, int digits)
        {
            var lines = new List<double>();
            if (step <= 0 || max < min)
                return lines.ToArray();
            for (var value = Math.Ceiling(min / step) * step; value <= max + step * 1e-9; value += step)
                lines.Add(Math.Round(value, digits));
            return lines.ToArray();
        }
    }

    /// <summary>
    /// Where an extremum's label goes: under the lowest point and over the highest, moved to the other
    /// side where it would leave the chart, and kept within the chart's width.
    /// </summary>
    public static class ExtremumLabelPositionCalculator
    {
        public static (float X, float Y) CalculateLabelPositionForMinimumExtremum(double x, double y, double labelWidth, double labelHeight,
            double chartHeight, double chartWidth, double distance, double padding)
        {
            var top = y + distance + labelHeight <= chartHeight ? y + distance : y - distance - labelHeight;
            return (Left(x, labelWidth, chartWidth, padding), (float)top);
        }

        public static (float X, float Y) CalculateLabelPositionForMaximumExtremum(double x, double y, double labelHeight, double labelWidth,
            double chartHeight, double chartWidth, double distance, double padding)
        {
            var top = y - distance - labelHeight >= 0 ? y - distance - labelHeight : y + distance;
            return (Left(x, labelWidth, chartWidth, padding), (float)top);
        }

        private static float Left(double x, double labelWidth, double chartWidth, double padding) =>
            (float)Math.Max(padding, Math.Min(x - labelWidth / 2, chartWidth - labelWidth - padding));
    }
}
