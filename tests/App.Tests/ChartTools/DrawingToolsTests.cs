/*
 * Checks the tools panel of a picked drawing, and the sheets it opens, against drawings that wrap
 * their mementos. A drawing is picked with MainThreadDrawingRepository.SelectDrawingFrame. The
 * panel opens and closes sheets through the getter and setter given to ShowSheetsOn, and edits to
 * a sheet's parameters move both the drawing and its memento. Saves are counted through
 * TrendLines, which the repository from OneTrendLine uses both to build drawings and to request
 * saves. Locking is checked from the panel and from the drawing list.
 */
using System;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.Levels;
using Common.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Xunit;

namespace App.Tests.ChartTools
{
    /// <summary>The picked drawing's tools and sheets: its points' coordinates, its lock and its levels.</summary>
    public class DrawingToolsTests
    {
        [Fact]
        public void A_picked_drawings_point_moves_by_its_coordinates_until_the_drawing_is_locked()
        {
            var memento = new TrendLineMemento { SymbolName = "EURUSD" };
            (memento.StartPoint.Price, memento.StartPoint.DateTime) = (1.1, new DateTime(2024, 1, 1, 10, 0, 0));
            (memento.EndPoint.Price, memento.EndPoint.DateTime) = (1.15, new DateTime(2024, 1, 3, 10, 0, 0));
            // The line wraps the memento, so its moves show in both.
            var line = new MainThreadTrendLine(memento, null);
            var repository = new Chart.DrawingsLayerTests.Repository();
            repository.Drawings.Add(line);
            var tools = new ChartDrawingToolsPanelViewModel("EURUSD", repository, null, null, null, null);
            var sheet = ChartSheetKind.None;
            // Sheets are shown by writing the local variable, so the test reads from it which
            // sheet is open, and the panel closes one by setting None.
            tools.ShowSheetsOn(() => sheet, kind => sheet = kind);
            Common.Domain.Drawings.MainThreadDrawingRepository.SelectDrawingFrame(line);
            // A picked, unlocked trend line can be rotated and have its coordinates edited.
            Assert.True(tools.CanRotateClockwise && tools.IsCoordinatesEditingEnabled);

            // The sheet opens at the first point: its price and time move it, and the chart is told.
            tools.OpenDrawingCoordinatesSheetCommand.Execute();
            Assert.Equal(ChartSheetKind.DrawingCoordinatesSheet, sheet);
            // The first point's parameters: its price at index 0 and its date at index 1.
            var start = tools.DrawingCoordinatesSheet.SelectedParameter.ContainedParameters;
            var moves = 0;
            // Counts the point moves the chart is told about.
            line.PointsUpdatedFromUiThread += _ => moves++;
            ((PriceParameterViewModel)start[0]).Value = 1.2m;
            ((DateTimeParameterViewModel)start[1]).Date = new DateTime(2024, 1, 2);
            // Setting the date changes only the day and keeps the 10:00 time of day. Each of the
            // two edits moves the point once.
            Assert.Equal((1.2, new DateTime(2024, 1, 2, 10, 0, 0), 2), (line.StartPoint.Price, line.StartPoint.DateTime, moves));
            // The edit reaches the memento too.
            Assert.Equal(1.2, memento.StartPoint.Price);

            // Locked, it neither turns nor moves: the buttons hide, the sheet closes and a value given to its point is refused.
            tools.ToggleLockCommand.Execute();
            // Locking closes the open coordinates sheet.
            Assert.Equal(ChartSheetKind.None, sheet);
            Assert.False(tools.CanRotateClockwise || tools.IsCoordinatesEditingEnabled || tools.OpenDrawingCoordinatesSheetCommand.CanExecute());
            ((PriceParameterViewModel)start[0]).Value = 1.3m;
            Assert.False(((PriceParameterViewModel)start[0]).Editable);
            // The refused 1.3 neither moves the point nor raises a move.
            Assert.Equal((1.2, 2), (line.StartPoint.Price, moves));
        }

        [Fact]
        public void A_drawing_locked_from_the_drawing_list_hides_the_tools_panels_rotate_and_coordinates_buttons()
        {
            var line = new MainThreadTrendLine(new TrendLineMemento { SymbolName = "EURUSD" }, null);
            var repository = new Chart.DrawingsLayerTests.Repository();
            repository.Drawings.Add(line);
            var tools = new ChartDrawingToolsPanelViewModel("EURUSD", repository, null, null, null, null);
            Common.Domain.Drawings.MainThreadDrawingRepository.SelectDrawingFrame(line);
            var changed = new System.Collections.Generic.List<string>();
            // Records the changed property names in the order they are raised.
            tools.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            // Locks through the drawing list's view model of the same line, not through the panel.
            new Mobile.ViewModels.Chart.Drawings.DrawingViewModel(line, repository).ToggleLockCommand.Execute();

            Assert.True(tools.IsLocked);
            // Intersect keeps the order of changed and drops repeats and other names, so this
            // checks that these three were raised, in this order.
            Assert.Equal(new[] { nameof(tools.IsLocked), nameof(tools.CanRotateClockwise), nameof(tools.IsCoordinatesEditingEnabled) },
                changed.Intersect(new[] { nameof(tools.IsLocked), nameof(tools.CanRotateClockwise), nameof(tools.IsCoordinatesEditingEnabled) }));
        }

        /// <summary>
        /// One object serves as both the trend line factory and the save service, and it counts
        /// save requests.
        /// </summary>
        private sealed class TrendLines : IDrawingFactory, Common.Domain.Chat.IChartPersistencePeriodicSaveService
        {
            public int Saves;
            /// <summary>
            /// Builds every memento as a trend line, so it fits only trend line mementos.
            /// </summary>
            public IMainThreadDrawing Create(Common.Domain.Persistence.Drawings.DrawingMemento memento, string originalDrawingId) => new MainThreadTrendLine((TrendLineMemento)memento, originalDrawingId);
            public IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType) => throw new NotSupportedException();
            public void RequestSettingsSave() => Saves++;
        }

        /// <summary>A repository holding one trend line from (1 Jan, 1.1) to (3 Jan, 1.15), with its memento and save counter.</summary>
        private static (TrendLineMemento, TrendLines, MainThreadDrawingRepository) OneTrendLine()
        {
            var memento = new TrendLineMemento { SymbolName = "EURUSD" };
            (memento.StartPoint.Price, memento.StartPoint.DateTime) = (1.1, new DateTime(2024, 1, 1, 10, 0, 0));
            (memento.EndPoint.Price, memento.EndPoint.DateTime) = (1.15, new DateTime(2024, 1, 3, 10, 0, 0));
            var trendLines = new TrendLines();
            // The repository builds its one drawing from the memento list through trendLines and
            // sends its save requests there too.
            var repository = new MainThreadDrawingRepository(new Common.Domain.Persistence.Drawings.AllDrawingsMemento { Drawings = { memento } }, trendLines,
                null, null, null, null, trendLines, new Common.Domain.Repositories.Collections.Joint.JointRepositoryItemsCollectionFactory(new RepositoryItemsCollectionFactory()));
            return (memento, trendLines, repository);
        }

        [Fact]
        public void A_drawing_moved_by_its_coordinates_asks_for_its_save_as_a_settings_change_does()
        {
            var (memento, trendLines, repository) = OneTrendLine();

            // Edits through the coordinates sheet of the repository's only drawing.
            var start = DrawingSheets.Coordinates(repository.Items.Single(), 5).SelectedParameter.ContainedParameters;
            ((PriceParameterViewModel)start[0]).Value = 1.2m;

            // The price reaches the memento, and exactly one save is requested.
            Assert.Equal((1.2, 1), (memento.StartPoint.Price, trendLines.Saves));
        }

        [Fact]
        public void A_trend_line_turned_under_its_open_coordinates_sheet_is_saved_turned_and_shown_there_and_a_typed_price_moves_it()
        {
            var (memento, trendLines, repository) = OneTrendLine();
            var line = (MainThreadTrendLine)repository.Items.Single();
            var tools = new ChartDrawingToolsPanelViewModel("EURUSD", repository, null, null, null, null);
            var sheet = ChartSheetKind.None;
            tools.ShowSheetsOn(() => sheet, kind => sheet = kind);
            MainThreadDrawingRepository.SelectDrawingFrame(line);
            tools.OpenDrawingCoordinatesSheetCommand.Execute();
            var changed = new System.Collections.Generic.List<string>();
            // Subscribed after the sheet is opened, so only changes caused by the rotation are
            // recorded.
            tools.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            // Clockwise the start goes to (3 Jan, 1.1) and the end to (1 Jan, 1.15): in the memento, saved, and in the sheet made again.
            tools.RotateClockwiseCommand.Execute();
            // Rotating clockwise swaps the two points' times and leaves the prices: the start
            // takes the end's time, and the end takes the start's time and keeps 1.15. One save is
            // requested.
            Assert.Equal((new DateTime(2024, 1, 3, 10, 0, 0), 1.15, new DateTime(2024, 1, 1, 10, 0, 0), 1), (memento.StartPoint.DateTime, memento.EndPoint.Price, memento.EndPoint.DateTime, trendLines.Saves));
            // The panel reports a new coordinates sheet, built for the turned points.
            Assert.Contains(nameof(tools.DrawingCoordinatesSheet), changed);
            var start = tools.DrawingCoordinatesSheet.SelectedParameter.ContainedParameters;
            // The new sheet's start date is the end's former date.
            Assert.Equal(new DateTime(2024, 1, 3), ((DateTimeParameterViewModel)start[1]).Date);
            ((PriceParameterViewModel)start[0]).Value = 1.2m;
            // A price typed into the new sheet moves both the line and its memento.
            Assert.Equal((1.2, 1.2), (line.StartPoint.Price, memento.StartPoint.Price));
        }

        [Fact]
        public void A_level_changed_in_the_levels_sheet_moves_on_the_drawing_and_asks_for_its_save()
        {
            var memento = new FibonacciRetracementMemento { Levels = new[] { new DrawingLevelMemento { IsDisplayed = true, Percentage = 0.382 } } };
            // The drawing wraps the memento, so level edits land in it.
            var fibonacci = new MainThreadFibonacciRetracement(memento, null);
            var changes = 0;
            fibonacci.SettingsChanged += _ => changes++;

            // The levels sheet has one parameter per level.
            var level = Assert.IsType<LevelDrawingParameterViewModel>(Assert.Single(DrawingSheets.Levels(fibonacci).Parameters));
            level.Percentage = 0.5;
            level.IsDisplayed = false;

            Assert.Equal((0.5, false), (memento.Levels.Single().Percentage, memento.Levels.Single().IsDisplayed));
            // Each of the two edits raises SettingsChanged once.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void A_picked_fans_levels_button_opens_its_price_and_time_levels_and_a_level_switched_off_there_leaves_the_fan()
        {
            var memento = new FibonacciFanMemento
            {
                PriceLevels = new[] { new DrawingLevelMemento { IsDisplayed = true, Percentage = 0.382 } },
                TimeLevels = new[] { new DrawingLevelMemento { IsDisplayed = true, Percentage = 0.5 } },
            };
            var fan = new MainThreadFibonacciFan(memento, null);
            var repository = new Chart.DrawingsLayerTests.Repository();
            repository.Drawings.Add(fan);
            var tools = new ChartDrawingToolsPanelViewModel("EURUSD", repository, null, null, null, null);
            var sheet = ChartSheetKind.None;
            tools.ShowSheetsOn(() => sheet, kind => sheet = kind);
            MainThreadDrawingRepository.SelectDrawingFrame(fan);
            var updates = 0;
            fan.LevelsUpdated += _ => updates++;

            // A fan has levels, so its levels button is shown.
            Assert.True(tools.IsDrawingLevelsVisible);
            tools.OpenDrawingLevelsSheetCommand.Execute();
            Assert.Equal(ChartSheetKind.PriceTimeLevelsSheet, sheet);
            Assert.True(tools.IsDrawingLevelsSheetOpen);
            // The second parameter opens the time levels, as the memento check below shows; the
            // first is the price levels.
            tools.PriceTimeLevelsSheet.Parameters[1].TapCommand.Execute();
            ((LevelDrawingParameterViewModel)tools.PriceTimeLevelsSheet.SelectedParameter.ContainedParameters.Single()).IsDisplayed = false;

            // Only the time level is switched off, the price level stays on, and the fan reports
            // one levels update.
            Assert.Equal((true, false, 1), (memento.PriceLevels[0].IsDisplayed, memento.TimeLevels[0].IsDisplayed, updates));
        }
    }
}
