/*
 * Two xUnit tests drive a real UIThreadBackStack, with fakes for the other dependencies. The first
 * pushes pages onto the stack and checks three things: the ActionBarViewModel shows the symbol
 * selector of an order tab on a tabbed page, it follows that page's PropertyChanged events, and it
 * unsubscribes once the page leaves the top. The second sends back presses through
 * BackPressedUIThreadHandler and checks what each one does, in order: the menu closes first, then
 * the top page, then the activity. Bar builds a signed-out bar, and MainScreenButtonsTests reuses
 * it.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using App.Tests.ViewModels.Account;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.MainScreen
{
    /// <summary>The action bar's title follows the page on top of the back stack.</summary>
    public class ActionBarTests
    {
        /// <summary>A bar over no connections (signed out).</summary>
        internal static ActionBarViewModel Bar(IUIThreadBackStack backStack) => new ActionBarViewModel(backStack, null, Fake<IServerConnectionStatusProvider>.Create(),
            Fake<ICIdMainConnectionStatusProvider>.Create(("get_Status", _ => new VariableValueSource<ICIdConnectionStatus>())));

        [Fact]
        public void An_order_forms_tab_on_top_puts_its_symbol_selector_in_the_bar_until_another_tab_or_page_is_shown()
        {
            // The bar reads the top of this stack, and each Update below replaces the whole stack
            // at once.
            var backStack = new UIThreadBackStack();
            var bar = Bar(backStack);
            // Only this instance's identity matters, because the bar must hand out this very
            // object, as Assert.Same checks below.
            var selector = new SymbolSelectorViewModel(Fake<ISymbol>.Create(("get_Name", _ => "EURUSD")), null, null);
            var orderTab = Fake<INewOrderTabViewModel>.Create(("get_SymbolSelectorViewModel", _ => selector));
            // The fake's getter captures this local, so reassigning it changes what
            // SelectedTabViewModel returns without building a new page.
            ITabViewModel selected = orderTab;
            // This holds the handlers the bar adds through the fake's add and remove accessors;
            // null means there is no subscriber, and the last step relies on that.
            PropertyChangedEventHandler pageChanged = null;
            var page = Fake<ITabbedPageViewModel>.Create(("get_SelectedTabViewModel", _ => selected),
                ("add_PropertyChanged", a => pageChanged += (PropertyChangedEventHandler)a[0]), ("remove_PropertyChanged", a => pageChanged -= (PropertyChangedEventHandler)a[0]));
            // This records every property name the bar raises, to show that a bound view would be
            // told to refresh.
            var raised = new List<string>();
            bar.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

            // The tabbed page is the last item and so the top; the plain object under it gives the
            // bar nothing to show.
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", new object()), new BackStackItem("2", page) });
            Assert.Equal(TitleViewType.SymbolSelector, bar.TitleViewType);
            Assert.Same(selector, bar.SymbolSelectorViewModel);
            Assert.Contains(nameof(bar.TitleViewType), raised);

            // This tab is not an order tab, so once the bar is told of the switch it should fall
            // back to plain text.
            selected = Fake<ITabViewModel>.Create();
            // The list is cleared so the next assertion sees only what the simulated tab switch
            // raised.
            raised.Clear();
            // This raises the page's event by hand through the bar's own handler; it would throw
            // if the bar had never subscribed.
            pageChanged(page, new PropertyChangedEventArgs(nameof(ITabbedPageViewModel.SelectedTabViewModel)));
            Assert.Contains(nameof(bar.TitleViewType), raised);
            Assert.Equal(TitleViewType.PlainText, bar.TitleViewType);

            // The order tab is restored, so a bar still listening to the page would find a
            // selector again; a null selector below therefore comes from the page leaving the top.
            selected = orderTab;
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", new object()) });
            // The bar removed its handler when the page was no longer on top, which leaves the
            // delegate empty.
            Assert.Null(pageChanged);
            Assert.Null(bar.SymbolSelectorViewModel);
        }
    }
}

namespace App.Tests.MainScreen
{
    using System.Threading.Tasks;
    using Core.Framework.Extension.Implementation.Threading;
    using Core.Framework.Extension.Threading;
    using Mobile.Droid.ViewModels.Main;
    using Mobile.Droid.ViewModels.Navigation;
    using Mobile.Droid.ViewModels.Navigation.BackStack;
    using Mobile.ViewModels.Services.Navigation;

    /// <summary>The back key and the toolbar's back arrow.</summary>
    public class BackKeyTests
    {
        /// <summary>
        /// Adapts the framework Dispatcher to the UI-thread interface that NavigationService takes;
        /// the using below disposes it.
        /// </summary>
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        /// <summary>
        /// The menu's visibility is a plain settable flag, so the test can open the menu and then
        /// read whether back closed it.
        /// </summary>
        private sealed class Menu : IMainMenuVisibilityService { public bool IsOpened { get; set; } }

        [Fact]
        public async Task Back_closes_the_open_menu_then_the_top_page_and_on_the_last_page_closes_the_app_unless_it_came_from_the_arrow()
        {
            using var ui = new UIThread();
            var backStack = new UIThreadBackStack();
            var navigation = new NavigationService(backStack, ui);
            var menu = new Menu { IsOpened = true };
            // finishCalls records each call made on the fake, so the test can see whether the
            // activity was asked to finish.
            var finish = Fake<IFinishActivityService>.Create(out var finishCalls);
            var back = new BackPressedUIThreadHandler(menu, backStack, navigation, finish);
            navigation.Navigate("root");
            navigation.Navigate("settings");
            // The empty task waits out the work already handed to the ui dispatcher, so both pages
            // are on the stack before the first press.
            await ui.ExecuteAsync(() => { });

            // While the menu is open, the first press only closes it, and both pages stay on the
            // stack.
            back.OnBackPressed(false);
            Assert.False(menu.IsOpened);
            Assert.Equal(2, backStack.BackStack.Count);

            back.OnBackPressed(false);
            // The page is popped through the dispatcher, so the test waits before checking that
            // only root is left.
            await ui.ExecuteAsync(() => { });
            Assert.Equal("root", backStack.BackStack.Single().ViewModel);

            // On the last page, a press passed true finishes nothing, while the same press passed
            // false calls FinishLastActivity.
            back.OnBackPressed(true);
            Assert.Empty(finishCalls.Calls);
            back.OnBackPressed(false);
            Assert.Equal("FinishLastActivity", finishCalls.Calls.Single().Name);
        }
    }
}
