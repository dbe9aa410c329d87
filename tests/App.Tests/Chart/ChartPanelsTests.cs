/*
 * Checks chart view models and one Android view, each built directly with no host: how the
 * tutorial pages and when it closes, how the tutorial dialog navigates on done, the tap-to-select
 * rule of a drawing sheet, and which child view the indicator lines view makes for each line. Each
 * test runs commands and then reads the resulting state.
 */
using System.Linq;
using App.Tests.ViewModels.Chart;
using Mobile.Droid.ViewModels.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Android.App;
using Common.Domain.Chart;
using Common.Domain.DataSeries;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Lines;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Xunit;

namespace App.Tests.Chart
{
    public class ChartPanelsTests
    {
        [Fact]
        public void The_tutorial_pages_forward_and_back_and_its_last_button_closes_it()
        {
            // Counts calls of the close callback, so the test can show it runs once, and only when
            // Done is pressed on the last slide.
            var closed = 0;
            // Three slides titled t1, t2 and t3, so t3 is the last slide and the one where the
            // button turns into Done.
            var slides = Enumerable.Range(1, 3).Select(i => (IChartTutorialSlideViewModel)new ChartTutorialSlideViewModel("t" + i, "s" + i, null));
            var tutorial = new ChartTutorialViewModel(slides, () => closed++);

            // On the first slide there is no earlier page, so the previous button is hidden and
            // its command cannot run.
            Assert.False(tutorial.IsPreviousButtonVisible);
            Assert.False(tutorial.PreviousCommand.CanExecute());
            // Two Next presses go from t1 to t3.
            tutorial.NextOrDoneCommand.Execute();
            tutorial.NextOrDoneCommand.Execute();
            Assert.Equal("t3", tutorial.SelectedChartTutorialSlideViewModel.Title);
            Assert.Equal(MobileStrings.Done, tutorial.NextOrDoneButtonText);
            Assert.False(tutorial.IsSkipOrDoneButtonVisible);
            // Going back from the last slide brings back the Next text and shows both the previous
            // and the skip buttons.
            tutorial.PreviousCommand.Execute();
            Assert.Equal("t2", tutorial.SelectedChartTutorialSlideViewModel.Title);
            Assert.Equal(MobileStrings.Next, tutorial.NextOrDoneButtonText);
            Assert.True(tutorial.IsPreviousButtonVisible && tutorial.IsSkipOrDoneButtonVisible);
            // Paging both ways has not called the close callback.
            Assert.Equal(0, closed);
            // The first press moves to t3 and the second, now Done, closes the tutorial once.
            tutorial.NextOrDoneCommand.Execute();
            tutorial.NextOrDoneCommand.Execute();
            Assert.Equal(1, closed);
        }

        [Fact]
        public void The_tutorial_dialog_shows_the_ships_slide_and_goes_back_when_done()
        {
            // Records each navigation call, so the done press can be checked as exactly one "back"
            // and nothing else.
            var navigation = new RecordingNavigation();
            var tutorial = new ChartTutorialDialogFragmentViewModel(navigation).ChartTutorialViewModel;

            // The dialog builds its own slide list, and its count matches the factory's
            // TotalItemsCount.
            Assert.Equal(ChartTutorialSlideViewModelListFactory.TotalItemsCount, tutorial.Items.Count);
            Assert.Equal(MobileStrings.ImprovedChartPanel, tutorial.SelectedChartTutorialSlideViewModel.Title);
            // A single press on the opening slide already navigates back.
            tutorial.NextOrDoneCommand.Execute();
            Assert.Equal(new object[] { "back" }, navigation.Calls);
        }

        [Fact]
        public void A_sheet_parameter_with_rows_is_selected_by_a_tap_and_unselected_by_the_next_while_a_toggle_switches()
        {
            // Backing value for the toggle: its getter reads it and its setter writes it, so the
            // effect of a tap is visible here.
            var locked = false;
            // The colour parameter carries a row list, so a tap on it takes part in the sheet's
            // selection.
            var color = new DrawingParametersSheetColorParameterViewModel(SheetDrawingParameterIcon.Fill, true, () => default, new object[] { "palette" });
            var lockToggle = new DrawingParametersSheetToggleParameterViewModel(SheetDrawingParameterIcon.Lock, true, () => locked, v => locked = v);
            var sheet = new DrawingCoordinatesSheetViewModel(new IDrawingParametersSheetParameterViewModel[] { color, lockToggle });

            color.TapCommand.Execute();
            Assert.Same(color, sheet.SelectedParameter);
            Assert.True(color.IsSelected);
            // Tapping the toggle flips locked and ParameterChecked but leaves the colour parameter
            // selected.
            lockToggle.TapCommand.Execute();
            Assert.True(locked && lockToggle.ParameterChecked);
            Assert.Same(color, sheet.SelectedParameter);
            // A second tap on the selected parameter clears the selection.
            color.TapCommand.Execute();
            Assert.Null(sheet.SelectedParameter);
            Assert.False(color.IsSelected);
        }

        /// <summary>
        /// Line view model with only Line filled in; PanelContext and DataSeries are null, so the
        /// view test depends only on the line's histogram flag.
        /// </summary>
        private sealed class LineViewModel : IIndicatorLineViewModel
        {
            public LineViewModel(bool histogram) => Line = new IndicatorLine(new LineParameters(default, 1), histogram);
            public IPanelContext PanelContext => null;
            public IndicatorLine Line { get; }
            public IReadOnlyDataSeries<double> DataSeries => null;
        }

        [Fact]
        public void The_indicator_lines_view_draws_a_histogram_line_as_bars_and_another_as_a_polyline()
        {
            // Children follow ItemsSource order: index 0 is the histogram line and index 1 the
            // plain line.
            var view = new IndicatorLinesView(new Application(), null) { ItemsSource = new[] { new LineViewModel(true), new LineViewModel(false) } };

            Assert.IsType<HistogramLineView>(view.GetChildAt(0));
            Assert.IsType<PolylineLineView>(view.GetChildAt(1));
            // Setting ItemsSource to null removes every child view.
            view.ItemsSource = null;
            Assert.Equal(0, view.ChildCount);
        }
    }
}
