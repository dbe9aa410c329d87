/*
 * Starts a real host activity with a fragment container and lets the back stack synchronization
 * service drive its fragment manager through the adapter. The activator makes one Page fragment
 * per item and records it by id, so the test can find the fragment made for each back stack item.
 * Each back stack update is followed by executing the pending transactions. After that the test
 * checks the fragment in the container, the hidden state, the progress view model and the drawer's
 * menu flag. Nothing is created until fragment transactions are enabled.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The main activity's fragments follow the back stack through 011's FragmentManagerAdapter.</summary>
    [Collection("Process-wide state")]
    public class MainNavigationTests
    {
        /// <summary>
        /// A minimal back stack item: only the Id matters, since the activator keys fragments by
        /// it.
        /// </summary>
        sealed class Item : IBackStackItem
        {
            public Item(string id) => Id = id;
            public string Id { get; }
            public Type ViewModelType => typeof(object);
            public object ViewModel => null;
            public event Action ViewModelCreated;
        }

        sealed class Page : Fragment, IBackStackView
        {
            public IBackStackItem BackStackItem { get; set; }
            public int Initialized;
            /// <summary>
            /// Counts Initialize calls; the first page is expected to reach two by the time it is
            /// shown again.
            /// </summary>
            public void Initialize() => Initialized++;
        }

        sealed class Activator : IBackStackViewActivator
        {
            public readonly Dictionary<string, Page> Created = new();
            /// <summary>
            /// Also records the fragment under the item's id, replacing any earlier one with that
            /// id.
            /// </summary>
            public IBackStackView Create(IBackStackItem item) => Created[item.Id] = new Page();
        }

        class HostActivity : FragmentActivity
        {
            /// <summary>
            /// Static so the test can reach the activity the framework creates from the intent.
            /// </summary>
            public static HostActivity Shown;
            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // The container gets the id under which the test later finds the shown fragment.
                SetContentView(new FrameLayout(this) { Id = Resource.Id.fragment_holder });
                Shown = this;
            }
        }

        [Fact]
        public void Fragments_follow_the_back_stack_once_transactions_are_allowed_progress_runs_until_a_page_is_shown_and_the_menu_button_shows_on_the_first_page()
        {
            var context = new Application();
            context.StartActivity(new Intent(context, typeof(HostActivity)));
            var fragments = HostActivity.Shown.SupportFragmentManager;
            var navigationEvents = new UIThreadNavigationEvents();
            var viewShown = new UIThreadViewShownEventSource();
            var progress = new NavigationProgressViewModel(navigationEvents, viewShown);
            var backStack = new UIThreadBackStack();
            var activator = new Activator();
            var availability = new FragmentTransactionAvailabilityService();
            var drawer = new DrawerViewModel(backStack);
            var drawerChanges = 0;
            // Counts only ShowMainMenu changes; three are expected over the whole test.
            drawer.PropertyChanged += (_, e) => drawerChanges += e.PropertyName == nameof(drawer.ShowMainMenu) ? 1 : 0;
            using var sync = new BackStackSynchronizationService(backStack, activator, new FragmentManagerAdapter(fragments, navigationEvents), availability);

            var first = new Item("1");
            backStack.Update(new[] { first });
            // Transactions are not enabled yet, so the update creates no fragment.
            Assert.Empty(activator.Created);

            // Enabling transactions lets the pending update go through.
            availability.IsEnabled = true;
            fragments.ExecutePendingTransactions();
            var firstPage = activator.Created["1"];
            Assert.Same(firstPage, fragments.FindFragmentById(Resource.Id.fragment_holder));
            // Progress stays on until a view reports that it was shown.
            Assert.True(progress.IsInProgress);
            viewShown.RaiseEvent();
            Assert.False(progress.IsInProgress);

            backStack.Update(new[] { first, new Item("2") });
            fragments.ExecutePendingTransactions();
            Assert.Same(activator.Created["2"], fragments.FindFragmentById(Resource.Id.fragment_holder));
            // The page below is hidden, not removed.
            Assert.True(firstPage.IsHidden);
            Assert.False(drawer.ShowMainMenu);

            // The first fragment gets the item that the activator left unset, before the stack is
            // popped back to it.
            firstPage.BackStackItem = first;
            backStack.Update(new[] { first });
            fragments.ExecutePendingTransactions();
            // Popping back removes the second fragment and leaves only the first.
            Assert.Equal(new Fragment[] { firstPage }, fragments.Fragments);
            Assert.False(firstPage.IsHidden);
            Assert.Equal(2, firstPage.Initialized);
            Assert.True(drawer.ShowMainMenu);
            Assert.Equal(3, drawerChanges);
        }
    }
}
