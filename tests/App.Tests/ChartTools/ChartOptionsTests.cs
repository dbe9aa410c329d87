/*
 * Checks that one chart options service is the only state behind the sheet tiles, the options page
 * and the drawings' default magnet. A tile click changes the service, and every view built on it
 * reads the change.
 */
using System.Linq;
using Common.Domain.Drawings.Magnet;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Options;
using Xunit;

namespace App.Tests.ChartTools
{
    public class ChartOptionsTests
    {
        [Fact]
        public void A_sheet_tile_switches_the_option_the_options_page_shows_and_the_chart_reads()
        {
            var service = new ChartOptionsService();
            var page = new ChartOptionsSheetPage2ViewModel(service, () => { });
            // A second view over the same service, whose Grid row must start selected.
            var gridRow = new ChartOptionsPageViewModel(service).ChartOptionListViewModel.OptionsList
                .OfType<IChartBooleanOptionViewModel>().Single(o => o.Name == "Grid");
            Assert.True(gridRow.IsSelected);

            page.GridOption.ClickCommand.Execute();

            Assert.False(page.GridOption.IsSelected);
            Assert.False(gridRow.IsSelected);
            Assert.False(service.Options.HasFlag(ChartOption.Grid));
        }

        [Fact]
        public void The_magnet_tile_cycles_the_magnet_that_new_drawings_get()
        {
            var service = new ChartOptionsService();
            IChartDefaultMagnetTypeProvider drawingsDefault = service;
            var magnet = new ChartOptionsSheetPage2ViewModel(service, () => { }).MagnetOption;

            magnet.ClickCommand.Execute();
            Assert.Equal(MagnetType.Weak, drawingsDefault.MagnetType);
            magnet.ClickCommand.Execute();
            magnet.ClickCommand.Execute();
            // Three clicks from the start bring the magnet to Disabled.
            Assert.Equal(MagnetType.Disabled, magnet.CurrentMagnetType);
        }
    }
}
