/*
 * A static catalog of the offered indicator kinds. Each kind pairs a factory of fresh parameter
 * view models with a calculation that reads those parameters back and runs over the bar data. The
 * parameter types form the contract between the two halves: the price source and the MA type are
 * found as the first parameter of their type, and numbers are found by index among the numbers of
 * the same type. Changing a factory's list therefore needs a matching change in its calculation.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.DataManager;
using Mobile.Indicators.Internals;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>The indicators the chart offers (the moving-average family the indicator library computes), by group.</summary>
    public static class IndicatorKinds
    {
        /// <summary>
        /// The price choices offered; the Source helper maps each name to a bar series.
        /// </summary>
        private static readonly IReadOnlyList<string> Sources = new[] { "Close", "Open", "High", "Low" };

        public static IReadOnlyList<IndicatorKind> All { get; } = new[]
        {
            new IndicatorKind("Moving Average", "Trend", () =>
                {
                    // The period lives in the factory's closure, so each call starts a fresh
                    // parameter set at 14. The number parameter gets a getter and a setter over
                    // this local.
                    var periods = 14;
                    return new List<object>
                    {
                        new SourceParameterViewModel("Source", Sources, "Close"),
                        new NumberParameterViewModel<int>("Periods", () => periods, v => periods = v, 1, 2000, 1),
                        new MovingAverageParameterViewModel("MA Type", MovingAverageType.Simple),
                    };
                },
                (parameters, bars) => new[] { MovingAverages.Calculate(Source(parameters, bars), Number<int>(parameters, 0), MaType(parameters)) }),
            new IndicatorKind("Bollinger Bands", "Volatility", () =>
                {
                    // Like periods, these locals are per parameter set, starting at 20 periods and
                    // 2 deviations.
                    var periods = 20;
                    var deviations = 2d;
                    return new List<object>
                    {
                        new SourceParameterViewModel("Source", Sources, "Close"),
                        new NumberParameterViewModel<int>("Periods", () => periods, v => periods = v, 1, 2000, 1),
                        new NumberParameterViewModel<double>("Standard Dev.", () => deviations, v => deviations = v, 0.01, 10, 0.01),
                        new MovingAverageParameterViewModel("MA Type", MovingAverageType.Simple),
                    };
                },
                (parameters, bars) =>
                {
                    // Number<int>(…, 0) and Number<double>(…, 0) each take the first number of
                    // their own type, so periods and deviations are told apart by type, not by
                    // position. The bands come back in top, middle, bottom order.
                    var (top, main, bottom) = MovingAverages.BollingerBands(Source(parameters, bars), Number<int>(parameters, 0),
                        Number<double>(parameters, 0), MaType(parameters));
                    return new[] { top, main, bottom };
                }),
        };

        /// <summary>
        /// Any value other than Open, High or Low, Close included, falls back to the close series.
        /// First throws when the list has no source parameter.
        /// </summary>
        private static IReadOnlyList<double> Source(IReadOnlyList<object> parameters, IUIThreadDataManager bars) =>
            parameters.OfType<SourceParameterViewModel>().First().Value switch
            {
                "Open" => bars.Open,
                "High" => bars.High,
                "Low" => bars.Low,
                _ => bars.Close,
            };

        /// <summary>
        /// The index counts only parameters of exactly NumberParameterViewModel&lt;T&gt;, so index
        /// 0 of int and index 0 of double are different parameters; ElementAt throws when there are
        /// too few.
        /// </summary>
        private static T Number<T>(IReadOnlyList<object> parameters, int index) where T : struct, System.IComparable<T> =>
            parameters.OfType<NumberParameterViewModel<T>>().ElementAt(index).Value;

        private static MovingAverageType MaType(IReadOnlyList<object> parameters) => parameters.OfType<MovingAverageParameterViewModel>().First().Value;
    }
}
