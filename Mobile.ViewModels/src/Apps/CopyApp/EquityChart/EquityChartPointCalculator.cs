using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Chart;
using Equity = Common.Domain.Copy.Equity.Equity;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    /// <summary>The points of one of the equity chart's lines (equity, balance, lowest, highest) over its width.</summary>
    public static class EquityChartPointCalculator
    {
        public static T[] CreatePoints<T>(IYTransformation yTransformation, IReadOnlyList<Equity> equities, int width, Func<Equity, double> value,
                                          Func<float, float, T> createPoint)
        {
            var points = new T[equities.Count];
            if (equities.Count == 0)
                return points;
            var first = equities[0].DateTime;
            var span = (double)Math.Max(1, (equities[equities.Count - 1].DateTime - first).Ticks);
            for (var i = 0; i < equities.Count; i++)
            {
                var x = equities.Count == 1 ? 0 : (equities[i].DateTime - first).Ticks / span * width;
                points[i] = createPoint((float)x, (float)yTransformation.GetPixelByPrice(value(equities[i])));
            }
            return points;
        }
    }

    public static class EquityMinMaxExtensions
    {
        private static double Lowest(Equity e) => Math.Min(Math.Min(e.MinEquity, e.EquityValue), e.Balance);
        private static double Highest(Equity e) => Math.Max(Math.Max(e.MaxEquity, e.EquityValue), e.Balance);

        /// <summary>The point with the lowest of all its values and the one with the highest.</summary>
        public static MinMax<Equity> GetMinMaxByAllValues(this IEnumerable<Equity> equities)
        {
            var all = equities.ToList();
            return new MinMax<Equity>(all.OrderBy(Lowest).First(), all.OrderByDescending(Highest).First());
        }

        /// <summary>The range of those values widened to round steps (a tenth of the range's order of magnitude).</summary>
        public static MinMax GetRoundedEquityMinMax(this MinMax<Equity> minMax)
        {
            var min = Lowest(minMax.Min);
            var max = Highest(minMax.Max);
            var range = max - min;
            var step = range > 0 ? Math.Pow(10, Math.Floor(Math.Log10(range))) / 10 : Math.Max(1, Math.Abs(max) / 100);
            return new MinMax(Math.Floor(min / step) * step, Math.Ceiling(max / step) * step);
        }
    }
}
