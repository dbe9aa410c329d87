/*
 * Binds one Android view twice to the page's CloseCommand, once for clicks and once for
 * visibility, through a binding set built over a screen's binding context. The fake command counts
 * executions and raises CanExecuteChanged whenever its flag is set. The page raises
 * PropertyChanged when its command is replaced. These two events are how the bindings learn of
 * both kinds of change. The test checks that visibility follows CanExecute of the current command
 * only, and that clicks reach only the command bound at that moment.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Views;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>
    /// Shares an xUnit collection with the other tests that initialize the binding container, so
    /// they never run in parallel with it.
    /// </summary>
    [Collection("Binding IoC")]
    public class CommandBindingTests
    {
        /// <summary>
        /// CanExecute starts false, so the bound button starts hidden.
        /// </summary>
        private sealed class Command : IMobileCommand
        {
            private bool _canExecute;
            public int Executed;
            public event EventHandler CanExecuteChanged;
            public bool CanExecute() => _canExecute;
            public void Execute() => Executed++;
            public void SetCanExecute(bool value) { _canExecute = value; CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
        }

        private sealed class Page : INotifyPropertyChanged
        {
            private IMobileCommand _closeCommand;
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raising PropertyChanged on every set is what moves both bindings to the new command.
            /// </summary>
            public IMobileCommand CloseCommand { get => _closeCommand; set { _closeCommand = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CloseCommand))); } }
        }

        private sealed class Screen : IMvxBindingContextOwner
        {
            public IMvxBindingContext BindingContext { get; } = new MvxBindingContext();
        }

        [Fact]
        public void Button_shows_while_its_command_can_execute_and_a_click_runs_the_current_command()
        {
            new BindingInitializer().Initialize();
            var screen = new Screen();
            var button = new View(new Application());
            // The cast reaches the wrapped binding set, whose fluent API takes a custom target
            // binding factory for each binding.
            var bindingSet = new BindingSetFactory().Create<Screen, Page>(screen);
            ((BindingSetWrapper<Screen, Page>)bindingSet).BindingSet.Bind(button).ForTargetBindingFactory(v => new ClickBinding(v)).To(p => p.CloseCommand);
            ((BindingSetWrapper<Screen, Page>)bindingSet).BindingSet.Bind(button).ForTargetBindingFactory(v => new VisibilityFromCommandExecutabilityBinding(v)).To(p => p.CloseCommand);
            // The bindings are applied before any data context exists; setting the context later
            // must still reach them.
            bindingSet.Apply();
            var first = new Command();
            var page = new Page { CloseCommand = first };

            screen.BindingContext.DataContext = page;
            Assert.Equal(ViewStates.Gone, button.Visibility);
            // A click while CanExecute is false must not execute the command.
            button.PerformClick();
            Assert.Equal(0, first.Executed);

            first.SetCanExecute(true);
            Assert.Equal(ViewStates.Visible, button.Visibility);
            button.PerformClick();
            Assert.Equal(1, first.Executed);

            var second = new Command();
            second.SetCanExecute(true);
            // The command is swapped after the first one has run once: the next click must reach
            // only the second.
            page.CloseCommand = second;
            button.PerformClick();
            Assert.Equal((1, 1), (first.Executed, second.Executed));

            first.SetCanExecute(false); // the replaced command no longer drives the button
            Assert.Equal(ViewStates.Visible, button.Visibility);
        }
    }
}
