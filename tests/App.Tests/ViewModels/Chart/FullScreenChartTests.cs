/*
 * Drives the phone full-screen chart through an in-memory bar source. Changing period, scrolling,
 * zooming and returning to the latest bar are checked against the loaded record count and the
 * viewport indices. Create builds the chart at the hourly period and gives its main panel a
 * 400x300 size. It then wraps the chart in the screen view model with two favourite periods. The
 * bar counts differ by period, so a count shows which period's bars are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Themes;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.TrendBars;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Xunit;

namespace App.Tests.ViewModels.Chart
{
    public class FullScreenChartTests
    {
        /// <summary>A chart source that has a given number of hourly bars per period (in memory).</summary>
        private sealed class BarsSource : IChartSourceRepository
        {
            /// <summary>
            /// Every period a token was created for, in order; switching once after the initial
            /// load gives two entries.
            /// </summary>
            public readonly List<ChartFramePeriod> Requested = new();
            public IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
            {
                Requested.Add(framePeriod);
                // Hourly requests get 300 bars and any other period 40, so RecordCount tells which
                // period's data the chart holds.
                var count = framePeriod is StandardTimeFramePeriod { Value: TimeFrame.Hour } ? 300 : 40;
                return new Token(symbolName, framePeriod, Enumerable.Range(0, count)
                    .Select(i => TrendBarFactory.Create(new DateTime(2026, 1, 1).AddHours(i), 100 + i, 101 + i, 99 + i, 100.5 + i, 10)).ToList());
            }

            /// <summary>
            /// A token that is already fully loaded, never loading, has no more history and no
            /// error. Its events have empty accessors, so subscriptions are dropped and nothing is
            /// ever raised.
            /// </summary>
            private sealed class Token : IChartSourceToken
            {
                private readonly IReadOnlyList<TrendBar> _bars;
                public Token(string symbol, ChartFramePeriod period, IReadOnlyList<TrendBar> bars) { SymbolName = symbol; FramePeriod = period; _bars = bars; }
                public string SymbolName { get; }
                public ChartFramePeriod FramePeriod { get; }
                public int Count => _bars.Count;
                public bool IsInitialLoaded => true;
                public bool IsLoading => false;
                public bool HasMoreHistory => false;
                public ChartSourceErrorType? Error => null;
                public void LoadHistoryAsync() { }
                public event Action InitialLoaded { add { } remove { } }
                public event Action<int> HistoryLoaded { add { } remove { } }
                public event Action<int, bool> LiveDataUpdated { add { } remove { } }
                public event Action ErrorHandled { add { } remove { } }
                public event Action IsLoadingChanged { add { } remove { } }
                /// <summary>
                /// Commands are answered synchronously with all bars, which is why the chart holds
                /// data as soon as it is constructed.
                /// </summary>
                public void InvokeCommand(IChartSourceCommand command) => command.Handle(new TrendBarsSourceData(_bars));
                public void Dispose() { }
            }
        }

        /// <summary>
        /// Builds an hourly "EURUSD" chart, maximised, with the dark theme and grid, and lays out
        /// its main panel. It returns the screen with favourites hour and m5, together with the
        /// chart and the source.
        /// </summary>
        private static (PhoneFullScreenChartViewModel, ChartViewModel, BarsSource) Create()
        {
            var source = new BarsSource();
            var chart = new ChartViewModel(source, null, "EURUSD", new StandardTimeFramePeriod(TimeFrame.Hour), ChartSize.Maximized, Theme.Dark, ChartOption.Grid);
            // What the main panel's SizeController does when its grid area is laid out.
            var size = (Mobile.ViewModels.Chart.Panels.SizeProvider)chart.MainPanelViewModel.SizeProvider;
            // Width and height are set before the size-changed notification, so listeners read the
            // 400x300 values.
            size.SetWidthAndHeight(400, 300);
            size.RaiseSizeChanged();
            var favorites = new ChartFramePeriod[] { new StandardTimeFramePeriod(TimeFrame.Hour), new StandardTimeFramePeriod(TimeFrame.Minute5) };
            return (new PhoneFullScreenChartViewModel(chart, new RecordingNavigation(), favorites), chart, source);
        }

        [Fact]
        public void PickingAFavouritePeriodReloadsTheBarsAndClosesTheSheet()
        {
            var (screen, chart, source) = Create();
            // 300 is the hourly bar count of the source.
            Assert.Equal(300, chart.DataManager.RecordCount);

            // A short tap on the period opens the periods sheet.
            screen.ChartFramePeriodShortTapCommand.Execute();
            Assert.Equal(ChartSheetKind.Periods, screen.SelectedSheet);
            var m5 = screen.FramePeriodSheetViewModel.Items.Cast<IFavoriteChartFramePeriodViewModel>().Single(i => i.Title == "m5");
            m5.ClickCommand.Execute();

            Assert.Equal(new StandardTimeFramePeriod(TimeFrame.Minute5), screen.ChartFramePeriod);
            // One token for the initial hourly load and one for m5.
            Assert.Equal(2, source.Requested.Count);
            // 40 is the non-hourly bar count, so the chart now holds the m5 bars.
            Assert.Equal(40, chart.DataManager.RecordCount);
            Assert.True(m5.IsSelected);
            Assert.Equal(ChartSheetKind.None, screen.SelectedSheet);
        }

        [Fact]
        public void ScrollingAndZoomingChangeTheVisibleBarsAndTheLatestBarCanBeReachedAgain()
        {
            var (screen, chart, _) = Create();
            var context = chart.ChartContext;
            var main = chart.MainPanelViewModel;
            var atEnd = context.ViewPort;
            // A fresh chart starts at the default start index, showing the latest bars.
            Assert.Equal(atEnd.DefaultStartIndex, atEnd.XCoordinate.Index);
            Assert.Equal(ScrollToDefaultPositionKind.Top, main.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind);

            // Dragging right by 10 bars shows 10 earlier bars; the price range follows them (auto scale).
            main.ChangePosition(atEnd.XCoordinate.MoveByPixels(10 * context.ZoomParameters.BarSpacing, context.ZoomParameters));
            Assert.Equal(atEnd.XCoordinate.Index - 10, context.ViewPort.XCoordinate.Index);
            Assert.Equal(ScrollToDefaultPositionKind.ScrollToCurrentPosition, main.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind);
            var lastVisibleHigh = chart.DataManager.High[context.ViewPort.MaxVisibleIndex];
            // With auto scale, the high of the last visible bar must map to a pixel inside the
            // 300-pixel panel height.
            Assert.InRange(main.PanelContext.YTransformation.GetPixelByPrice(lastVisibleHigh), 0, 300);

            // Zooming in doubles the bar spacing: fewer bars fit the width.
            var visibleBefore = context.ViewPort.MaxVisibleIndex - context.ViewPort.XCoordinate.Index;
            // The zoom service scales by 2, which the test expects to shrink the count of visible
            // bars.
            context.ZoomParameters = new ZoomService().Scale(context.ZoomParameters, 2);
            Assert.True(context.ViewPort.MaxVisibleIndex - context.ViewPort.XCoordinate.Index < visibleBefore);

            // Scrolling past the start stops at the first bar; the button goes back to the latest bar.
            main.ChangePosition(new ChartXCoordinate(-50, 0));
            Assert.Equal(0, context.ViewPort.XCoordinate.Index);
            main.ScrollToDefaultPositionViewModel.ScrollToTheEndCommand.Execute();
            Assert.Equal(context.ViewPort.DefaultStartIndex, context.ViewPort.XCoordinate.Index);
            // After scrolling back to the end, the last record is visible again.
            Assert.True(context.ViewPort.MaxVisibleIndex >= chart.DataManager.RecordCount - 1);
        }
    }
}
