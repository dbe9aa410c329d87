/*
 * Drives the bottom menu view model against a real navigation service and UI-thread back stack.
 * Work queued on the UI dispatcher is flushed by awaiting an empty action on it. Menu builds the
 * view model with a faked build configuration whose chat flag each test chooses, plus factories
 * that return uninitialized app instances. Each test taps an item through its command and flushes
 * the dispatcher. It then reads the back stack, the items' selection and the menu's visibility.
 * The funds test keeps the handler the menu subscribes to the broker repository, so it can raise
 * the configuration change itself.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Parameters;
using Core.BrokerConfiguration;
using Common.Domain.Services.App;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The bottom bar switches between the apps.</summary>
    public class BottomMenuTests
    {
        /// <summary>
        /// A dispatcher of its own, so the view model's UI-thread work queues on it; each test
        /// disposes it through using.
        /// </summary>
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        // The apps' own contents are not what these tests are about: empty instances stand for them.
        private static T App<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        /// <summary>
        /// The app factories are passed as method groups, so every app the menu asks for is a fresh
        /// uninitialized object. The fake configuration answers the ChatEnabled getter with the
        /// argument, which decides whether a chat item appears.
        /// </summary>
        private static BottomMenuViewModel Menu(bool chatEnabled, IBrokerConfigurationRepository brokers, UIThreadBackStack backStack, NavigationService navigation) =>
            new BottomMenuViewModel(Fake<IBuildConfiguration>.Create(("get_ChatEnabled", _ => chatEnabled)), backStack, navigation, App<TradeAppViewModel>,
                App<CopyAppViewModel>, App<BlotterAppViewModel>, App<ChatAppViewModel>, brokers, App<FundsManagementViewModel>);

        /// <summary>
        /// Runs with chat off and on: the list has three or four entries, but the Copy item at
        /// index 1 is tapped either way.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task A_tap_makes_the_app_the_only_page_selects_it_and_the_bar_shows_only_on_an_apps_own_page(bool chatEnabled)
        {
            using var ui = new UIThread();
            var backStack = new UIThreadBackStack();
            var navigation = new NavigationService(backStack, ui);
            // A broker repository fake with no handlers given; the expected item lists below hold
            // no funds item for it.
            var menu = Menu(chatEnabled, Fake<IBrokerConfigurationRepository>.Create(), backStack, navigation);
            var items = menu.VisibleBottomItems.Cast<IBottomMenuAppItemViewModel>().ToArray();
            Assert.Equal(chatEnabled ? new[] { AppKind.Trade, AppKind.Copy, AppKind.Blotter, AppKind.Chat } : new[] { AppKind.Trade, AppKind.Copy, AppKind.Blotter },
                items.Select(i => i.AppKind));
            // Nothing is on the back stack yet, so the bar is hidden.
            Assert.False(menu.IsVisible);

            // Trade, then a plain object: the stack is two deep, with a page that is not an app on
            // top, before the tap.
            navigation.Navigate(App<TradeAppViewModel>());
            navigation.Navigate(new object());
            // Tapping Copy must replace both pages rather than push on top of them; the
            // single-item assertion below checks this.
            items[1].Command.Execute();
            // Awaiting an empty action queued after the tap's work lets that work finish before
            // the assertions.
            await ui.ExecuteAsync(() => { });

            Assert.IsType<CopyAppViewModel>(backStack.BackStack.Single().ViewModel);
            Assert.Equal(new[] { false, true }, items.Take(2).Select(i => i.IsSelected));
            Assert.True(menu.IsVisible);
            // The selected app's command is disabled, so tapping it again does nothing.
            Assert.False(items[1].Command.CanExecute());

            // Pushing a page that is not an app hides the bar again.
            navigation.Navigate(new object());
            await ui.ExecuteAsync(() => { });
            Assert.False(menu.IsVisible);
        }

        [Fact]
        public async Task The_funds_app_is_offered_while_the_current_brokers_configuration_enables_the_deposit_app_and_opens_as_the_only_page()
        {
            using var ui = new UIThread();
            var backStack = new UIThreadBackStack();
            var navigation = new NavigationService(backStack, ui);
            // The fake configuration's getter reads this on each call, so flipping it changes what
            // the menu sees next time.
            var deposit = true;
            // Holds the handler the menu subscribes, so the test can raise the configuration
            // change by calling it.
            System.Action changed = null;
            // The first argument of the add accessor call is the delegate the menu subscribes,
            // which is combined into changed.
            var brokers = Fake<IBrokerConfigurationRepository>.Create(
                ("get_CurrentBrokerConfiguration", _ => Fake<IBrokerConfiguration>.Create(("get_IsDepositAppEnabled", _ => deposit))),
                ("add_CurrentBrokerConfigurationChanged", a => changed += (System.Action)a[0]));
            var menu = Menu(false, brokers, backStack, navigation);
            var raised = new System.Collections.Generic.List<string>();
            menu.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

            // The funds item is expected last in the list, captioned Deposit.
            var funds = menu.VisibleBottomItems.Cast<IBottomMenuAppItemViewModel>().Last();
            Assert.Equal((AppKind.FundsManagement, "Deposit"), (funds.AppKind, funds.Caption));
            funds.Command.Execute();
            await ui.ExecuteAsync(() => { });
            Assert.IsType<FundsManagementViewModel>(backStack.BackStack.Single().ViewModel);
            Assert.True(funds.IsSelected && menu.IsVisible);

            // Turning the deposit app off and raising the change must make the menu raise
            // VisibleBottomItems and drop the funds item.
            deposit = false;
            changed();
            Assert.Contains(nameof(menu.VisibleBottomItems), raised);
            Assert.DoesNotContain(menu.VisibleBottomItems.Cast<IBottomMenuAppItemViewModel>(), i => i.AppKind == AppKind.FundsManagement);
        }
    }
}
