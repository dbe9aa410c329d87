/*
 * Runs the navigation service over a UI-thread back stack that a back stack synchronization
 * service mirrors onto fake views. The Views fake is both the activator and the views manager
 * adapter. It keeps a list for the stack and a field for the view about to be on top, so the test
 * can see what the synchronization did. Navigation is queued on the UI dispatcher, so each group
 * of calls is followed by an awaited empty action before the asserts. The Changed handler records
 * whether each change ran on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>Navigation changes the UI thread's back stack, which the activity's views follow.</summary>
    public class NavigationServiceTests
    {
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher
        {
            public UIThread() : base("UI") { }
        }

        private sealed class View : IBackStackView
        {
            public IBackStackItem BackStackItem { get; set; }
            public void Initialize() { }
        }

        // The activity's views as the synchronization sees them; a view learns its item as a fragment would.
        private sealed class Views : IBackStackViewActivator, IBackStackViewsManagerAdapter
        {
            public readonly List<IBackStackView> Stack = new();
            /// <summary>
            /// Each view knows its item from creation, which is how ProspectiveTop leads back to
            /// the view model.
            /// </summary>
            public IBackStackView Create(IBackStackItem item) => new View { BackStackItem = item };
            public IBackStackView ProspectiveTop { get; private set; }
            public IEnumerable<IBackStackView> BackStackViews => Stack;
            public IEnumerable<object> AllViews => Stack;
            /// <summary>
            /// Clears the prospective top only when the removed view is that view.
            /// </summary>
            public void RemoveAsync(IBackStackView view) { Stack.Remove(view); if (ProspectiveTop == view) ProspectiveTop = null; }
            public void ShowAsync(IBackStackView view) => ProspectiveTop = view;
            /// <summary>
            /// An added view goes onto the list and becomes the prospective top.
            /// </summary>
            public void AddAsync(IBackStackView view) { Stack.Add(view); ProspectiveTop = view; }
        }

        [Fact]
        public async Task Navigate_pushes_the_view_model_to_the_UI_back_stack_and_back_returns_to_the_page_below_but_never_leaves_the_first_and_a_root_page_replaces_them_all()
        {
            using var ui = new UIThread();
            var backStack = new UIThreadBackStack();
            var views = new Views();
            var availability = new FragmentTransactionAvailabilityService { IsEnabled = true };
            var changedOnUI = new List<bool>();
            backStack.Changed += () => changedOnUI.Add(ui.CheckAccess());
            // Created inside the UI dispatcher so it starts on that thread; the instance is not
            // kept in a variable.
            await ui.ExecuteAsync(() => new BackStackSynchronizationService(backStack, views, views, availability));
            var navigation = new NavigationService(backStack, ui);
            // The second page is a string, so its item's ViewModelType can be checked against
            // string.
            object first = new object(), second = "second page", third = new object();

            navigation.Navigate(first);
            navigation.Navigate(second);
            await ui.ExecuteAsync(() => { });
            Assert.Equal(new[] { first, second }, backStack.BackStack.Select(i => i.ViewModel));
            Assert.Equal(typeof(string), backStack.BackStack[1].ViewModelType);
            // Each navigation gets its own item id.
            Assert.NotEqual(backStack.BackStack[0].Id, backStack.BackStack[1].Id);
            Assert.Same(second, views.ProspectiveTop.BackStackItem.ViewModel);

            navigation.GoBack();
            await ui.ExecuteAsync(() => { });
            Assert.Same(first, backStack.BackStack.Single().ViewModel);
            Assert.Same(first, views.ProspectiveTop.BackStackItem.ViewModel);
            Assert.Single(views.Stack);

            // Going back from the only page leaves that page in place.
            navigation.GoBack();
            await ui.ExecuteAsync(() => { });
            Assert.Same(first, backStack.BackStack.Single().ViewModel);
            // Three changes so far, each raised on the UI thread.
            Assert.Equal(new[] { true, true, true }, changedOnUI);

            navigation.Navigate(second);
            // Queued right after a push, the root navigation leaves only the third page, both on
            // the stack and among the views.
            navigation.NavigateAsRoot(third);
            await ui.ExecuteAsync(() => { });
            Assert.Same(third, backStack.BackStack.Single().ViewModel);
            Assert.Same(third, views.Stack.Single().BackStackItem.ViewModel);
        }
    }
}
