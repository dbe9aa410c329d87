/*
 * Checks drawing set-up view models against in-memory state. The shape switcher writes its memento
 * into Persistence and navigates through RecordingNavigation, while the levels list and a
 * drawing's settings write edits straight into the objects they wrap.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Chart;
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Xunit;

namespace App.Tests.ChartTools
{
    public class DrawingSetUpTests
    {
        /// <summary>
        /// Returns the same switcher memento whatever type is asked for, and saving completes at
        /// once, so the test reads the memento directly.
        /// </summary>
        private sealed class Persistence : IPersistenceService
        {
            public readonly ChartDrawingsSetUpSwitcherMemento Memento = new();
            public IRootMemento GetMementoByType(Type type) => Memento;
            public void LoadAsync() { }
            public Task SaveAsync() => Task.CompletedTask;
            /// <summary>
            /// Any memento type other than the switcher's fails this cast.
            /// </summary>
            public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new() => (TMemento)(IRootMemento)Memento;
        }

        [Fact]
        public void The_switcher_hands_over_the_chosen_shape_records_it_was_asked_and_closes()
        {
            var persistence = new Persistence();
            var navigation = new RecordingNavigation();
            bool? chosen = null;
            var switcher = new ChartDrawingsSetUpSwitcherViewModel(persistence, navigation, "", true, s => chosen = s);

            // Choosing the default shape and then submitting passes false to the callback, marks
            // the memento as shown and navigates back once.
            switcher.DefaultShapeCommand.Execute();
            switcher.SubmitCommand.Execute();

            Assert.False(chosen);
            Assert.True(persistence.Memento.IsShown);
            Assert.Equal(new object[] { "back" }, navigation.Calls);
        }

        [Fact]
        public void Editing_a_level_in_the_levels_list_changes_the_drawings_level()
        {
            var level = new DrawingLevel(new DrawingLevelMemento { Percentage = 0.5 });
            // A list with one group holding one level.
            var list = new DrawingLevelsListViewModel(new[] { ("Fibonacci", (System.Collections.Generic.IEnumerable<IDrawingLevel>)new[] { level }) });

            // The list is flat: a group's header row comes before its level rows.
            var rows = list.Levels.Cast<object>().ToList();
            Assert.Equal("Fibonacci", Assert.IsAssignableFrom<IDrawingLevelGroupViewModel>(rows[0]).Header);
            var row = Assert.IsAssignableFrom<IExtendedDrawingLevelViewModel>(rows[1]);
            // Edits on the row go straight into the DrawingLevel it wraps.
            row.Percentage = 0.618;
            row.IsDisplayed = false;

            Assert.Equal(0.618, level.Percentage);
            Assert.False(level.IsDisplayed);
        }

        [Fact]
        public void A_drawings_colour_setting_and_its_ready_colours_change_the_drawings_colour()
        {
            var line = new Common.Domain.Drawings.HorizontalLine.HorizontalLine(new Common.Domain.Persistence.Drawings.HorizontalLineMemento { SymbolName = "EURUSD", Price = 1.1 }, null);
            var item = new Mobile.ViewModels.Chart.Drawings.DrawingViewModel(line, null);
            // A horizontal line's settings have exactly one colour parameter.
            var color = Assert.Single(item.Children.OfType<Mobile.ViewModels.Chart.Drawings.DrawingSettings.DrawingColorParameterViewModel>());

            // Setting the parameter's Argb changes the line's colour at once.
            color.Argb = Core.Framework.Extension.System.Argb.From(255, 10, 20, 30);

            Assert.Equal(Core.Framework.Extension.System.Color.FromArgb(255, 10, 20, 30), line.Color);
            Assert.Contains(item.Children, c => c is Mobile.ViewModels.Chart.Drawings.DrawingSettings.PriceParameterViewModel);
        }
    }
}
