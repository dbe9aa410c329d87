using Mobile.ViewModels.Chart;
using Xunit;

namespace App.Tests.ViewModels.CopyApp
{
    public class CopyChartAxesTests
    {
        [Fact]
        public void The_axis_fits_as_many_labels_as_the_minimum_gap_allows_and_prefers_a_count_with_round_steps()
        {
            Assert.Equal(3, LabelDistanceCalculator.CalculateVisibleLabelCount(20, 100, 10));
            Assert.Equal(20, LabelDistanceCalculator.CalculateMarginBetweenLabels(100, 20, 3)); // 3 x 20 px, two gaps share the 40 px left
            Assert.Equal(6, LabelDistanceCalculator.FindBetterVisibleLabelCount(10, 7)); // 7 labels step 1.67, 6 step 2
            Assert.Equal(new[] { 0.5, 1.0, 1.5 }, NiceDigitsGenerator.GetLines(0.5, 0.2, 1.7, 2));
        }

        [Fact]
        public void An_extremum_label_stays_inside_the_chart()
        {
            // the highest point at the top edge: its label goes under it instead of over it
            var max = ExtremumLabelPositionCalculator.CalculateLabelPositionForMaximumExtremum(5, 4, 10, 30, 100, 200, 4, 2);
            Assert.Equal((2f, 8f), (max.X, max.Y)); // also kept 2 px off the left edge
            var min = ExtremumLabelPositionCalculator.CalculateLabelPositionForMinimumExtremum(100, 50, 30, 10, 100, 200, 4, 2);
            Assert.Equal((85f, 54f), (min.X, min.Y));
        }
    }
}
