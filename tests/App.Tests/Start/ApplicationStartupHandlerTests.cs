/*
 * Checks which page ApplicationStartupHandler leaves as the single entry on the navigation back
 * stack at start and after sign-in state changes. Dependencies are Fake objects whose members are
 * given as name and callback pairs. The status provider's fake keeps the SignedOut and LoggedIn
 * handlers that the startup handler subscribes, so the test can raise those events itself.
 * Navigation runs on its own UI dispatcher, so each check first awaits an empty action on it.
 * Start is called with no link, with an app link and with two referral links, and the later calls
 * must add no pages.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The first navigation: which screen the app starts with.</summary>
    public class ApplicationStartupHandlerTests
    {
        /// <summary>
        /// A named Dispatcher thread that also implements the UI thread interface the navigation
        /// service takes.
        /// </summary>
        private sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Start_shows_the_trade_app_when_signed_in_else_sign_in_once_then_each_after_signing_in_or_out_as_the_only_page(bool signedIn)
        {
            using var ui = new UIThread();
            var backStack = new UIThreadBackStack();
            var navigation = new NavigationService(backStack, ui);
            // The initial status decides the first page: Authenticated leads to the trade app, and
            // the disconnected status leads to sign-in.
            var status = new VariableValueSource<ICIdConnectionStatus>(signedIn ? CIdMainConnectionStatus.Authenticated : CIdMainConnectionStatus.DisconnectedWithNoReason);
            Action signedOut = null;
            Action<CIdLoggedInEventArgs> loggedIn = null;
            var cId = Fake<ICIdMainConnectionStatusProvider>.Create(("get_Status", _ => status), ("add_SignedOut", a => signedOut = (Action)a[0]),
                ("add_LoggedIn", a => loggedIn = (Action<CIdLoggedInEventArgs>)a[0]));
            var connection = Fake<IConnectionManager>.Create(("get_CId", _ => cId));
            var build = Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_DeeplinkHost", _ => "links.example"));
            CIdLoginViewModel NewLogin() => new CIdLoginViewModel(connection, build, Fake<ISelectLanguageControlViewModel>.Create(), Fake<IGoogleTokenProvider>.Create(),
                Fake<IFacebookTokenProvider>.Create(), Fake<IBrowserService>.Create(), navigation, () => null, _ => null);
            // The trade app's tabs are not what this test is about: an empty one stands for it.
            TradeAppViewModel NewTradeApp() => (TradeAppViewModel)RuntimeHelpers.GetUninitializedObject(typeof(TradeAppViewModel));
            // ibParameters records the calls made on the IB parameters storage, and the referral
            // check below reads them back.
            var handler = new ApplicationStartupHandler(connection, navigation, NewLogin, NewTradeApp, Fake<Common.Domain.Repositories.Account.IAccountsFromAllBrokersRepository>.Create(),
                Fake<Common.Domain.Parameters.IBrokerConfigurationRepository>.Create(), Fake<IBrowserService>.Create(), build, Fake<Common.Domain.Partner.ICTraderIBParametersStorage>.Create(out var ibParameters),
                Fake<Common.Domain.MaintenanceMode.IMaintenanceModeInfoService>.Create(("get_MaintenanceMode", _ => new Common.Domain.MaintenanceMode.MaintenanceMode(false))),
                Fake<Core.Framework.Extension.Threading.Timers.IUIThreadTimerFactory>.Create());
            // A page is already on the stack before start, and the handler's page must replace it,
            // because the asserts expect exactly one entry.
            navigation.Navigate(new object());

            handler.Start();
            handler.Start("app://launch");
            // A referral link of the app's link host keeps the inviting partner's id for the sign-up; it starts nothing more.
            handler.Start("https://links.example/?partnerId=42&redirect=x");
            // This link is not on the configured link host, so its partner id 7 must not be
            // stored. Single below fails if SetPartnerIdParameter is called twice.
            handler.Start("https://other.example/?partnerId=7");
            // Awaiting an empty action queued on the UI dispatcher lets the navigation queued
            // before it finish before the stack is read.
            await ui.ExecuteAsync(() => { });
            Assert.Equal("42", ibParameters.Calls.Single(c => c.Name == "SetPartnerIdParameter").Args[0]);

            Assert.True(handler.IsStarted);
            Assert.IsType(signedIn ? typeof(TradeAppViewModel) : typeof(CIdLoginViewModel), backStack.BackStack.Single().ViewModel);

            // Raising the captured SignedOut handler must leave sign-in as the only page,
            // whichever page the test started on.
            signedOut();
            await ui.ExecuteAsync(() => { });
            Assert.IsType<CIdLoginViewModel>(backStack.BackStack.Single().ViewModel);

            // LoggedIn is raised with null arguments, and the trade app must then be the only
            // page.
            loggedIn(null);
            await ui.ExecuteAsync(() => { });
            Assert.IsType<TradeAppViewModel>(backStack.BackStack.Single().ViewModel);
        }
    }
}
