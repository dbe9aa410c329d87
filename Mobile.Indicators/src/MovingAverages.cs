using System;
using System.Collections.Generic;

namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// The indicators' calculations over a series of prices (one value per bar, oldest first): each result has a value
    /// per bar from the first full window on, NaN before it.
    /// </summary>
    public static class MovingAverages
    {
        public static double[] Calculate(IReadOnlyList<double> source, int period, MovingAverageType type)
        {
            var result = NaNs(source.Count);
            if (period < 1 || source.Count < period)
                return result;
            switch (type)
            {
                case MovingAverageType.Simple:
                    var sum = 0d;
                    for (var i = 0; i < source.Count; i++)
                    {
                        sum += source[i] - (i >= period ? source[i - period] : 0);
                        if (i >= period - 1)
                            result[i] = sum / period;
                    }
                    break;
                case MovingAverageType.Exponential:
                    // Starts from the simple average of the first window, then each bar moves it by 2 / (period + 1) of the gap.
                    var k = 2d / (period + 1);
                    var first = 0d;
                    for (var i = 0; i < period; i++)
                        first += source[i] / period;
                    result[period - 1] = first;
                    for (var i = period; i < source.Count; i++)
                        result[i] = result[i - 1] + k * (source[i] - result[i - 1]);
                    break;
                case MovingAverageType.Weighted:
                    // The newest value weighs period, the oldest of the window 1.
                    var weights = period * (period + 1) / 2d;
                    for (var i = period - 1; i < source.Count; i++)
                    {
                        var weighted = 0d;
                        for (var j = 0; j < period; j++)
                            weighted += source[i - j] * (period - j);
                        result[i] = weighted / weights;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            return result;
        }

        /// <summary>The bands around a moving average: the average, and that many standard deviations of the window above and below it.</summary>
        public static (double[] Top, double[] Main, double[] Bottom) BollingerBands(IReadOnlyList<double> source, int period, double deviations, MovingAverageType type)
        {
            var main = Calculate(source, period, type);
            var top = NaNs(source.Count);
            var bottom = NaNs(source.Count);
            for (var i = period - 1; i < source.Count && period > 0; i++)
            {
                var mean = 0d;
                for (var j = i - period + 1; j <= i; j++)
                    mean += source[j] / period;
                var variance = 0d;
                for (var j = i - period + 1; j <= i; j++)
                    variance += (source[j] - mean) * (source[j] - mean) / period;
                top[i] = main[i] + deviations * Math.Sqrt(variance);
                bottom[i] = main[i] - deviations * Math.Sqrt(variance);
            }

            return (top, main, bottom);
        }

        private static double[] NaNs(int count)
        {
            var values = new double[count];
            Array.Fill(values, double.NaN);
            return values;
        }
    }
}
