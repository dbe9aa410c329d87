using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Services.App;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The bottom bar switches between the apps.</summary>
    public class BottomMenuTests
    {
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        // The apps' own contents are not what these tests are about: empty instances stand for them.
        private static T App<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task A_tap_makes_the_app_the_only_page_selects_it_and_the_bar_shows_only_on_an_apps_own_page(bool chatEnabled)
        {
            using var ui = new UIThread();
            var backStack = new UIThreadBackStack();
            var navigation = new NavigationService(backStack, ui);
            var build = Fake<IBuildConfiguration>.Create(("get_ChatEnabled", _ => chatEnabled));
            var menu = new BottomMenuViewModel(build, backStack, navigation, App<TradeAppViewModel>, App<BlotterAppViewModel>, App<ChatAppViewModel>);
            var items = menu.VisibleBottomItems.Cast<IBottomMenuAppItemViewModel>().ToArray();
            Assert.Equal(chatEnabled ? new[] { AppKind.Trade, AppKind.Blotter, AppKind.Chat } : new[] { AppKind.Trade, AppKind.Blotter },
                items.Select(i => i.AppKind));
            Assert.False(menu.IsVisible);

            navigation.Navigate(App<TradeAppViewModel>());
            navigation.Navigate(new object());
            items[1].Command.Execute();
            await ui.ExecuteAsync(() => { });

            Assert.IsType<BlotterAppViewModel>(backStack.BackStack.Single().ViewModel);
            Assert.Equal(new[] { false, true }, items.Take(2).Select(i => i.IsSelected));
            Assert.True(menu.IsVisible);
            Assert.False(items[1].Command.CanExecute());

            navigation.Navigate(new object());
            await ui.ExecuteAsync(() => { });
            Assert.False(menu.IsVisible);
        }
    }
}
