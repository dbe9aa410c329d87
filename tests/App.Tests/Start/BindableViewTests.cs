/*
 * Checks the life cycle of a BindableFrameLayout that inflates immediately. Its subviews are added
 * and its bindings created while it is attached, so its text follows the view model's title, and a
 * replaced DataContext is bound again. Detaching stops the updates, and attaching again resumes
 * them. A binding set factory and a behavior factory are registered in a container that becomes
 * the root resolver for the test, and it is cleaned up afterwards.
 */
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Widget;
using Common.Domain.Application;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Container.Build;
using Core.Framework.Extension.Application;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>
    /// Shares the xUnit collection with other tests that set the process-wide root resolver, so
    /// none of them run in parallel with this one.
    /// </summary>
    [Collection("Binding IoC")]
    public class BindableViewTests
    {
        /// <summary>
        /// Raises PropertyChanged on every Title set, even when the value is the same, and that
        /// event is what the binding listens to.
        /// </summary>
        public sealed class Balance : INotifyPropertyChanged
        {
            private string _title;
            public event PropertyChangedEventHandler PropertyChanged;
            public string Title { get => _title; set { _title = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title))); } }
        }

        // A view of the app's kind: its subviews are added in code and bound while it is attached.
        private sealed class BalanceView : BindableFrameLayout<BalanceView, Balance>
        {
            public BalanceView(Context context) : base(context) { }
            protected override InflatePriority InflatePriority => InflatePriority.Immediately;
            public TextView Title { get; private set; }
            /// <summary>
            /// Counts Prebind calls: the first DataContext and its replacement make 2.
            /// </summary>
            public int Prebound;
            protected override void AddSubviews() => AddView(Title = new TextView(Context));
            protected override void RemoveSubviews() => RemoveView(Title);
            public override BindMode Prebind(Balance viewModel) { Prebound++; return base.Prebind(viewModel); }
            protected override void CreateBindings(BindingDescriptionSet<BalanceView, Balance> bindingSet) =>
                bindingSet.Bind(Title).For(v => v.Text).To(vm => vm.Title);
        }

        private sealed class HostActivity : Activity
        {
            /// <summary>
            /// Static so that the test can reach the layout the activity creates when it is
            /// started.
            /// </summary>
            public static FrameLayout Root;
            protected override void OnCreate(Android.OS.Bundle savedInstanceState) => SetContentView(Root = new FrameLayout(this));
        }

        [Fact]
        public void Attached_view_shows_its_view_models_text_stops_following_it_once_detached_and_follows_it_again_once_shown_again()
        {
            new BindingInitializer().Initialize();
            var builder = new ContainerBuilder();
            builder.RegisterSingleInstance<BindingSetFactory, IBindingSetFactory>();
            builder.RegisterSingleInstance<BindingBehaviorFactory, IBindingBehaviorFactory>();
            var resolver = new Resolver();
            resolver.Initialize(builder.Build());
            // Clears any resolver left by earlier tests before installing this one.
            RootResolver.CleanUp();
            RootResolver.Initialize(resolver);
            try
            {
                var context = new Application();
                context.StartActivity(new Intent(context, typeof(HostActivity)));
                var root = HostActivity.Root;
                var view = new BalanceView(root.Context) { DataContext = new Balance { Title = "1 000.00" } };

                root.AddView(view); // the window is shown: attach
                Assert.Equal("1 000.00", view.Title.Text);
                view.DataContext.Title = "1 250.00";
                Assert.Equal("1 250.00", view.Title.Text);
                view.DataContext = new Balance { Title = "0.00" };
                // Replacing the DataContext prebinds the new view model and shows its title.
                Assert.Equal(("0.00", 2), (view.Title.Text, view.Prebound));

                root.RemoveView(view);
                view.DataContext.Title = "9.99";
                // While detached, the view no longer follows title changes.
                Assert.Equal("0.00", view.Title.Text);

                root.AddView(view); // the screen is shown again
                view.DataContext.Title = "1 250.00";
                // A ChildCount of 1 means attaching again left a single text view, and the new
                // title shows the bindings are live again.
                Assert.Equal((1, "1 250.00"), (view.ChildCount, view.Title.Text));
            }
            finally
            {
                // Runs even when an assert fails, so no root resolver is left for later tests.
                RootResolver.CleanUp();
            }
        }
    }
}
