/*
 * Drives the chart's indicator picker and indicator list through one shared ChartIndicators
 * instance. Picking a kind in the filtered picker adds a row to the list and navigates back, and
 * removing that row empties the list again. A second test checks that a bounded number parameter
 * keeps its backing value and reports an error when it is set out of range.
 */
using System.Collections.Generic;
using System.Linq;
using App.Tests.ViewModels.Chart;
using Mobile.Indicators.Internals;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Xunit;

namespace App.Tests.ChartTools
{
    public class IndicatorsTests
    {
        /// <summary>
        /// Each call of the factory makes a fresh period variable, captured by its getter and
        /// setter, so every added indicator owns its own parameter state. That state starts at 14
        /// with a simple moving average, which the row later shows as (14, Simple).
        /// </summary>
        private static IndicatorKind Kind(string name, string group) => new(name, group, () =>
        {
            var period = 14;
            return new List<object>
            {
                new NumberParameterViewModel<int>("Period", () => period, v => period = v, 1, 200, 1),
                new MovingAverageParameterViewModel("MA type", MovingAverageType.Simple),
            };
        });

        [Fact]
        public void Picking_an_indicator_adds_it_to_the_charts_indicator_list_and_closes_the_picker()
        {
            var indicators = new ChartIndicators();
            var navigation = new RecordingNavigation();
            var picker = new AddIndicatorViewModel(new[] { Kind("Moving Average", "Trend"), Kind("RSI", "Oscillators") }, indicators, navigation);
            var list = new IndicatorCollectionViewModel(indicators);
            Assert.True(list.IsEmpty);

            // The filter "rs" leaves only the RSI kind, which the Assert.Single on the next lines
            // depends on.
            picker.FilterText = "rs";
            Assert.True(picker.IsFilteredListVisible);
            Assert.Single(picker.FilteredIndicators).SelectCommand.Execute();

            var row = Assert.IsAssignableFrom<IIndicatorItemViewModel>(Assert.Single(list.Indicators.Cast<object>()));
            Assert.Equal("RSI", row.Name);
            Assert.Equal("(14, Simple)", row.Parameters);
            Assert.Equal(new object[] { "back" }, navigation.Calls);

            row.RemoveCommand.Execute();
            Assert.True(list.IsEmpty);
        }

        [Fact]
        public void A_number_parameter_refuses_a_value_out_of_its_bounds_and_shows_why()
        {
            var period = 14;
            var parameter = new NumberParameterViewModel<int>("Period", () => period, v => period = v, 1, 200, 1);

            // 500 is above the bound 200, so the setter is never called and period stays 14. The
            // in-range 20 then reaches the setter and clears the error.
            parameter.Value = 500;
            Assert.Equal(14, period);
            Assert.NotNull(parameter.Errors[nameof(parameter.Value)]);

            parameter.Value = 20;
            Assert.Equal(20, period);
            Assert.Null(parameter.Errors[nameof(parameter.Value)]);
        }
    }
}
