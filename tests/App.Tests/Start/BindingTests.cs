/*
 * Checks the binding library as the app uses it. A description set for a Screen owner and a Page
 * view model is filled in by each test and applied. The test then drives it by setting the binding
 * context's DataContext and changing view-model or view properties. The classes raise
 * PropertyChanged or a TextChanged event so that changes are seen. The app's converters and its
 * ViewVisibilityBinding target are exercised on them.
 */
using System;
using System.ComponentModel;
using Core.Binding;
using Core.Binding.BindingContext;
using Android.App;
using Android.Views;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Xunit;

namespace App.Tests.Start
{
    [Collection("Binding IoC")]
    public class BindingTests
    {
        private sealed class Field : INotifyPropertyChanged
        {
            private string _error;
            public event PropertyChangedEventHandler PropertyChanged;
            public string Error { get => _error; set { _error = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Error))); } }
        }

        private sealed class Page : INotifyPropertyChanged
        {
            private Field _field;
            private string _text;
            public event PropertyChangedEventHandler PropertyChanged;
            public Field Field { get => _field; set { _field = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Field))); } }
            public string Text { get => _text; set { _text = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text))); } }
            public bool IsVisible { get => _isVisible; set { _isVisible = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible))); } }
            private bool _isVisible;
        }

        // A view with a property and the "<Property>Changed" event the reflection binding listens to.
        private sealed class InputView
        {
            private string _text;
            /// <summary>
            /// ErrorEnabled has no matching Changed event, so these tests only write it through
            /// one-way bindings.
            /// </summary>
            public bool ErrorEnabled { get; set; }
            public event EventHandler TextChanged;
            public string Text { get => _text; set { _text = value; TextChanged?.Invoke(this, EventArgs.Empty); } }
        }

        private sealed class Screen : IMvxBindingContextOwner
        {
            public IMvxBindingContext BindingContext { get; } = new MvxBindingContext();
        }

        /// <summary>
        /// Initializes the binding framework, creates the owner and the view, lets the caller
        /// describe its bindings, and applies them. The context has no DataContext until the test
        /// sets one.
        /// </summary>
        private static (Screen, InputView) Bind(Action<BindingDescriptionSet<Screen, Page>, InputView> describe)
        {
            new BindingInitializer().Initialize();
            var screen = new Screen();
            var view = new InputView();
            var set = new BindingDescriptionSet<Screen, Page>(screen);
            describe(set, view);
            set.Apply();
            return (screen, view);
        }

        [Fact]
        public void View_property_follows_a_nested_view_model_path_through_the_apps_converter()
        {
            var (screen, view) = Bind((set, v) => set.Bind(v).For(x => x.ErrorEnabled).To(p => p.Field.Error)
                .WithConversion(NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance).OneWay());
            var page = new Page { Field = new Field { Error = "required" } };

            screen.BindingContext.DataContext = page;
            // The path Field.Error resolves to "required", and the converter turns that non-empty
            // string into true.
            Assert.True(view.ErrorEnabled);

            page.Field.Error = "";
            // Changing the nested property updates the view: the empty string converts to false.
            Assert.False(view.ErrorEnabled);

            page.Field = new Field { Error = "too long" };
            // Replacing the intermediate Field makes the path follow the new object's error.
            Assert.True(view.ErrorEnabled);
        }

        [Fact]
        public void Two_way_writes_back_fallback_covers_a_broken_path_and_cleared_bindings_stop()
        {
            var (screen, view) = Bind((set, v) =>
            {
                set.Bind(v).For(x => x.Text).To(p => p.Text).TwoWay();
                set.Bind(v).For(x => x.ErrorEnabled).To(p => p.Field.Error)
                    .WithConversion(NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance).WithFallback(true);
            });
            var page = new Page { Text = "a" };
            screen.BindingContext.DataContext = page;

            Assert.Equal("a", view.Text);
            Assert.True(view.ErrorEnabled); // Field is null: the fallback, not the converter's answer for null

            view.Text = "typed";
            // TwoWay passes the view's TextChanged back into Page.Text.
            Assert.Equal("typed", page.Text);

            screen.BindingContext.ClearAllBindings();
            page.Text = "later";
            // After ClearAllBindings, view-model changes no longer reach the view, which keeps the
            // last typed text.
            Assert.Equal("typed", view.Text);
        }
    
        [Fact]
        public void Android_view_visibility_follows_the_view_model_through_the_apps_target_binding()
        {
            var view = new View(new Application());
            var (screen, _) = Bind((set, v) => set.Bind(view).ForTargetBindingFactory(x => new ViewVisibilityBinding(x))
                .To(p => p.IsVisible).WithConversion(TrueToVisibleFalseToGoneConverter.Instance));
            var page = new Page { IsVisible = false };

            screen.BindingContext.DataContext = page;
            // IsVisible is false, so the converter gives Gone.
            Assert.Equal(ViewStates.Gone, view.Visibility);

            page.IsVisible = true;
            Assert.Equal(ViewStates.Visible, view.Visibility);
        }
    }
}
