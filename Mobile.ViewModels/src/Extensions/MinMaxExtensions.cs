/*
 * Finds the lowest and highest value in one pass over a sequence and returns them as a MinMax.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Extensions
{
    public static class MinMaxExtensions
    {
        /// <summary>The lowest and highest of the values; (0, 0) when there are none.</summary>
        public static MinMax GetMinMax(this IEnumerable<double> values)
        {
            // Seeds that any real value replaces, so a single value 5 yields (5, 5).
            double min = double.MaxValue, max = double.MinValue;
            var any = false;
            foreach (var value in values)
            {
                any = true;
                if (value < min) min = value;
                if (value > max) max = value;
            }
            // The flag tells an empty sequence apart from one whose values stayed at the seeds,
            // and gives (0, 0) for the empty case.
            return any ? new MinMax(min, max) : new MinMax(0, 0);
        }
    }
}
