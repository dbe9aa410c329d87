/*
 * Tests the chart tutorial confirmation dialog's three buttons. Start and No Thanks mark the
 * memento as shown and save once, but only Start runs the tutorial. Later changes and saves
 * nothing. Every button closes the dialog with one back press.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Persistence;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Xunit;

namespace App.Tests.ViewModels.Chart
{
    public class ChartTutorialConfirmationTests
    {
        private sealed class Persistence : IPersistenceService
        {
            public readonly ChartTutorialMemento Memento = new();
            public int Saves;
            /// <summary>
            /// Every memento lookup returns the same tutorial memento, whatever type is asked for.
            /// </summary>
            public IRootMemento GetMementoByType(Type type) => Memento;
            public void LoadAsync() { }
            public Task SaveAsync() { Saves++; return Task.CompletedTask; }
            /// <summary>
            /// The cast succeeds only when TMemento is ChartTutorialMemento.
            /// </summary>
            public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new() => (TMemento)(IRootMemento)Memento;
        }

        [Theory]
        [InlineData("start", true, true)]
        [InlineData("no", true, false)]
        [InlineData("later", false, false)]
        public void Start_and_no_thanks_stop_the_offer_only_start_runs_the_tutorial(string button, bool shownAfter, bool started)
        {
            var persistence = new Persistence();
            var navigation = new RecordingNavigation();
            var tutorialStarted = false;
            var dialog = new ChartTutorialConfirmationDialogFragmentViewModel(persistence, navigation, () => tutorialStarted = true);

            (button == "start" ? dialog.StartCommand : button == "no" ? dialog.NoThanksCommand : dialog.LaterCommand).Execute();

            // Later leaves the memento unshown and nothing saved; each button closes exactly once.
            Assert.Equal(shownAfter, persistence.Memento.IsShown);
            Assert.Equal(shownAfter ? 1 : 0, persistence.Saves);
            Assert.Equal(started, tutorialStarted);
            Assert.Equal(new object[] { "back" }, navigation.Calls);
        }
    }
}
