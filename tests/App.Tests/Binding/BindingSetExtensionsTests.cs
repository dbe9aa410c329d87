/*
 * Checks that the binding extensions connect Android views and plain controls to a view model
 * while the UI thread's synchronization context is current. Every test goes through OnUIThread,
 * which runs the binding initializer and passes in a Screen with a fresh binding set. The test
 * declares its bindings, calls Apply, and only then sets the screen's DataContext, which pushes
 * the view model's values into the views. Later assertions change one side and read the other. The
 * xUnit collection attribute stops these tests from running in parallel with other tests in the
 * same collection.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Xunit;

namespace App.Tests.Binding
{
    // The app's views bind through BindingSetExtensions after the program's binding initializer ran,
    // on the UI thread (where the Android dispatcher sets values at once).
    [Collection("Binding IoC")]
    public class BindingSetExtensionsTests
    {
        /// <summary>
        /// View model for these tests. Symbol and HasError go through SetProperty, so their changes
        /// reach bound views. Deviations is a plain auto-property that raises nothing, so it is
        /// only read when the DataContext is set and only written back by the view. PlaceCommand
        /// counts runs in Placed and reads CanPlace on each query. Clearing CanPlace raises no
        /// event, so the click test depends on the check made at the moment of the click.
        /// </summary>
        private sealed class OrderForm : NotifyPropertyChangedBase, Mobile.ViewModels.Validation.IViewModelWithValidation
        {
            /// <summary>
            /// Errors is keyed by property name; the validation test writes under nameof(Symbol)
            /// and expects the bound field to show that message.
            /// </summary>
            public Mobile.ViewModels.Validation.ValidationErrors Errors { get; } = new Mobile.ViewModels.Validation.ValidationErrors();
            private string _symbol;
            private bool _hasError;
            public string Symbol { get => _symbol; set => SetProperty(ref _symbol, value); }
            public bool HasError { get => _hasError; set => SetProperty(ref _hasError, value); }
            public double Deviations { get; set; }
            public int Placed;
            public bool CanPlace = true;
            public MobileCommand PlaceCommand { get; }
            public OrderForm() { PlaceCommand = new MobileCommand(() => Placed++, () => CanPlace); }
        }

        /// <summary>A control that edits a decimal (as the numeric fields do) and tells when it changes.</summary>
        private sealed class Stepper
        {
            private decimal _value;
            /// <summary>
            /// The setter raises ValueChanged on every assignment, even of an equal value; that
            /// event is what carries an edit back to the view model.
            /// </summary>
            public decimal Value { get => _value; set { _value = value; ValueChanged?.Invoke(this, EventArgs.Empty); } }
            public event EventHandler ValueChanged;
        }

        /// <summary>
        /// Each test gets its own binding context; setting its DataContext is what makes the
        /// applied bindings read the view model.
        /// </summary>
        private sealed class Screen : IMvxBindingContextOwner
        {
            public IMvxBindingContext BindingContext { get; } = new MvxBindingContext();
        }

        /// <summary>
        /// Installs Application.SynchronizationContext as current so the dispatcher sets values at
        /// once. The previous context is restored in finally even when an assertion throws, so
        /// later tests on this thread keep their own context.
        /// </summary>
        private static void OnUIThread(Action<Screen, BindingDescriptionSet<Screen, OrderForm>> test)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Application.SynchronizationContext);
            try
            {
                // Initialization runs before the binding set is created, so every test starts from
                // an initialized binding setup.
                new DroidBindingInitializer().Initialize();
                var screen = new Screen();
                test(screen, new BindingDescriptionSet<Screen, OrderForm>(screen));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void A_number_reaches_a_control_of_another_number_type_and_back_and_a_cleared_data_context_leaves_the_control()
        {
            OnUIThread((screen, set) =>
            {
                var stepper = new Stepper();
                // The stepper holds a decimal while Deviations is a double, so both directions
                // convert: 2.0 shows as 2m, and typing 2.5m stores 2.5.
                set.Bind(stepper).For(v => v.Value).To(vm => vm.Deviations);
                set.Apply();
                var form = new OrderForm { Deviations = 2 };

                screen.BindingContext.DataContext = form;
                Assert.Equal(2m, stepper.Value);
                stepper.Value = 2.5m;
                Assert.Equal(2.5, form.Deviations);

                // A list row taken off the screen keeps what it shows.
                screen.BindingContext.DataContext = null;
                Assert.Equal(2.5m, stepper.Value);
            });
        }

        [Fact]
        public void BindText_shows_the_view_models_text_and_an_edit_text_writes_what_is_typed_back()
        {
            OnUIThread((screen, set) =>
            {
                var context = new Application();
                var label = new TextView(context);
                var input = new EditText(context);
                // BindText returns the set, so the two calls chain. The asserts below show that
                // the label's binding is one way and the edit text's is two way.
                set.BindText(label, vm => vm.Symbol).BindText(input, vm => vm.Symbol);
                set.Apply();
                var form = new OrderForm { Symbol = "EURUSD" };

                screen.BindingContext.DataContext = form;
                Assert.Equal(("EURUSD", "EURUSD"), (label.Text, input.Text));

                // Typing writes Symbol through the edit text's binding; SetProperty then raises a
                // change, and that change updates the label too.
                input.Text = "GBPUSD";
                Assert.Equal(("GBPUSD", "GBPUSD"), (form.Symbol, label.Text));

                // Text written into the label reaches nothing, so Symbol keeps the last typed
                // value.
                label.Text = "typed into a label";
                Assert.Equal("GBPUSD", form.Symbol);
            });
        }

        [Fact]
        public void BindTextWithValidation_shows_the_message_the_view_model_gives_the_fields_property_until_it_is_cleared()
        {
            OnUIThread((screen, set) =>
            {
                var context = new Application();
                var field = new Google.Android.Material.TextField.TextInputLayout(context);
                field.AddView(new EditText(context));
                set.BindTextWithValidation(field, vm => vm.Symbol);
                set.Apply();
                var form = new OrderForm();
                screen.BindingContext.DataContext = form;
                // No message has been set for Symbol yet, so the field shows no error.
                Assert.Null(field.Error);

                form.Errors[nameof(OrderForm.Symbol)] = "Unknown symbol";
                // Setting the message for Symbol both sets the error text and turns error display
                // on; setting null below turns both off again.
                Assert.Equal(("Unknown symbol", true), (field.Error, field.ErrorEnabled));

                form.Errors[nameof(OrderForm.Symbol)] = null;
                Assert.Equal((null, false), (field.Error, field.ErrorEnabled));
            });
        }

        [Fact]
        public void BindVisibility_hides_the_view_as_gone_until_the_view_model_says_true()
        {
            OnUIThread((screen, set) =>
            {
                var error = new View(new Application());
                set.BindVisibility(error, vm => vm.HasError);
                set.Apply();
                var form = new OrderForm();

                screen.BindingContext.DataContext = form;
                // HasError starts false, so the view is Gone rather than Invisible and takes no
                // space.
                Assert.Equal(ViewStates.Gone, error.Visibility);

                form.HasError = true;
                Assert.Equal(ViewStates.Visible, error.Visibility);

                form.HasError = false;
                Assert.Equal(ViewStates.Gone, error.Visibility);
            });
        }

        [Fact]
        public void BindClick_runs_the_command_only_while_it_can_execute()
        {
            OnUIThread((screen, set) =>
            {
                var button = new Button(new Application());
                set.BindClick(button, vm => vm.PlaceCommand);
                set.Apply();
                var form = new OrderForm();
                screen.BindingContext.DataContext = form;

                // With CanPlace true the click runs the command once. The second click, made after
                // CanPlace is cleared, leaves Placed at 1.
                button.PerformClick();
                Assert.Equal(1, form.Placed);

                form.CanPlace = false;
                button.PerformClick();
                Assert.Equal(1, form.Placed);
            });
        }
    }
}
