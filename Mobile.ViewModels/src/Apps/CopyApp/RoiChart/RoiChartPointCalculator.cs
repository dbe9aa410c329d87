/*
 * Maps ROI points to chart coordinates: x is the point's time as a fraction of the first-to-last
 * span, scaled to the width, and y comes from the given transformation.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>The points of a ROI line: x spreads the dates over the width, y is the value's pixel.</summary>
    public static class RoiChartPointCalculator
    {
        public static T[] CreatePoints<T>(IYTransformation yTransformation, IReadOnlyList<Common.Domain.Copy.Roi.Roi> rois, int width, Func<float, float, T> createPoint)
        {
            var points = new T[rois.Count];
            if (rois.Count == 0)
                return points;
            var first = rois[0].DateTime;
            var span = (double)Math.Max(1, (rois[rois.Count - 1].DateTime - first).Ticks);
            for (var i = 0; i < rois.Count; i++)
            {
                // A single point sits at x 0. For example, times at 0, 6 and 24 hours over width
                // 300 give x 0, 75 and 300; a span of at least one tick avoids division by zero.
                var x = rois.Count == 1 ? 0 : (rois[i].DateTime - first).Ticks / span * width;
                points[i] = createPoint((float)x, (float)yTransformation.GetPixelByPrice(rois[i].RoiValueInPercent));
            }
            return points;
        }
    }
}
