/*
 * Checks the period selector and the favourite periods dialog against a chart period holder, an
 * in-memory favourites store and a recording navigator. Applying an item changes the chart's
 * period, marks the item, records a back navigation and sets the tab's scroll index. The selector
 * opens on the tab of the current period, and starring items edits the favourites that the quick
 * dialog lists.
 */
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Mobile.Droid.ViewModels.Chart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Settings.Period;
using Xunit;

namespace App.Tests.ViewModels.Chart
{
    public class PeriodSelectorTests
    {
        /// <summary>
        /// xUnit creates a new test class instance per test, so each test starts from an hourly
        /// chart, empty favourites and no navigation calls.
        /// </summary>
        private readonly ChartFramePeriodViewModel _chart = new(new StandardTimeFramePeriod(TimeFrame.Hour));
        private readonly InMemoryFavorites _favorites = new();
        private readonly RecordingNavigation _navigation = new();

        [Fact]
        public void Applying_a_period_changes_the_charts_period_and_closes_the_selector()
        {
            var selector = new PeriodSelectorTabbedViewModel(_chart, _favorites, _navigation);
            // The third tab is cast to the base tab type; it holds the tick items such as "t10".
            var tickTab = (PeriodSelectorTabViewModelBase)selector.TabViewModelCollection[2];
            var t10 = tickTab.Items.Single(i => i.Text == "t10");

            t10.ApplyCommand.Execute();

            Assert.Equal(new TickFramePeriod(TickBarVolume.T10), _chart.ChartFramePeriod);
            Assert.True(t10.IsSelected);
            // Applying closes the selector with a single "back" call.
            Assert.Equal(new object[] { "back" }, _navigation.Calls);
            // The tab scrolls to the row of the applied item.
            Assert.Equal(tickTab.Items.ToList().IndexOf(t10), tickTab.IndexToScroll);
        }

        [Fact]
        public void Selector_opens_on_the_tab_and_row_of_the_current_period()
        {
            // The period is set before the selector is built, so it must open on the renko tab at
            // the "Re10" row.
            _chart.ChartFramePeriod = new RenkoFramePeriod(10);

            var selector = new PeriodSelectorTabbedViewModel(_chart, _favorites, _navigation);

            var selected = Assert.IsType<PeriodSelectorRenkoTabViewModel>(selector.SelectedTabViewModel);
            Assert.Equal("Re10", selected.Items[selected.IndexToScroll.Value].Text);
            // Tabs that do not hold the current period get no scroll index.
            Assert.Null(((PeriodSelectorTabViewModelBase)selector.TabViewModelCollection[0]).IndexToScroll);
        }

        [Fact]
        public void The_star_toggles_a_favourite_and_the_quick_dialog_lists_and_applies_favourites()
        {
            var standard = new PeriodSelectorStandardTabViewModel(_chart, _favorites, _navigation);
            var m5 = standard.Items.Single(i => i.Text == "m5");
            var h4 = standard.Items.Single(i => i.Text == "h4");

            m5.ToggleIsFavoriteCommand.Execute();
            h4.ToggleIsFavoriteCommand.Execute();
            // Toggling h4 twice adds it and removes it again, so only m5 stays a favourite.
            h4.ToggleIsFavoriteCommand.Execute();

            Assert.True(m5.IsFavorite);
            Assert.False(h4.IsFavorite);
            Assert.Equal(new ChartFramePeriod[] { new StandardTimeFramePeriod(TimeFrame.Minute5) }, _favorites.Items);

            var dialog = new ShowFavoriteChartFramePeriodsDialogFragmentViewModel(_chart, _favorites, _navigation);
            var item = Assert.Single(dialog.Items);
            // The chart is still hourly, so the m5 favourite starts unselected.
            Assert.False(item.IsSelected);
            item.ClickCommand.Execute();
            Assert.Equal(new StandardTimeFramePeriod(TimeFrame.Minute5), _chart.ChartFramePeriod);
            Assert.True(item.IsSelected);

            dialog.NavigateToTabbedPeriodSelector.Execute();
            // Opening the full selector first goes back, then navigates to a new tabbed selector;
            // Calls[0] was recorded earlier in this test.
            Assert.Equal("back", _navigation.Calls[1]);
            Assert.IsType<PeriodSelectorTabbedViewModel>(_navigation.Calls[2]);
        }
    }
}
