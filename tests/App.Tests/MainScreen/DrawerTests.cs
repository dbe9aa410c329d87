/*
 * These tests cover the drawer menu's rows and the screens they open. The settings test uses a
 * real culture service and settings factory and runs the settings row's command. It then checks
 * that choosing a language changes the culture on the test thread and on the hub client's main
 * thread, and updates the row's flag. Culture is process-wide, so it is saved and restored around
 * that test, and the class joins the Process-wide state collection so that xUnit never runs it
 * alongside other tests of that collection. The other tests sign out through a live hub client,
 * drive the full host with a scripted run, and check the header's troubleshooting and open-account
 * commands.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Host;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Localization;
using Common.Domain.User;
using Core.Framework.Extension.Time;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.ViewModels.Menu;
using Mobile.Droid.ViewModels.Settings;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Settings;
using Xunit;

namespace App.Tests.MainScreen
{
    /// <summary>The drawer: its rows open their screens; the settings it opens are in force.</summary>
    [Collection("Process-wide state")]
    public class DrawerTests
    {
        [Fact]
        public async Task The_settings_row_closes_the_drawer_opens_settings_and_a_language_chosen_there_is_applied_on_every_thread_and_flagged_in_the_row()
        {
            // Applying a culture sets these four globally, so all four are captured here and the
            // finally block puts them back for other tests.
            var before = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture, CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
            using var main = new HubClient.MainThread();
            try
            {
                var navigation = new RecordingNavigationService();
                var cultures = new CulturesRepository();
                var culture = new CurrentCultureService();
                // This starts from en-US applied on the main thread, so the later switch to de-DE
                // is a real change.
                await main.ExecuteAsync(() => culture.ApplyCulture("en-US", CultureChangeType.Automatically));
                var build = Fake<IBuildConfiguration>.Create(("get_Version", _ => "8.1"));
                var settings = new SettingsViewModelFactory(new SettingsAndDialogTests.MemoryStorage(), culture, new LanguageRepository(cultures),
                    Fake<ITimeZoneOffsetsProvider>.Create(("GetOffsets", _ => new[] { TimeSpan.Zero })), build, Fake<ICurrentTraderAccountProvider>.Create(), _ => null, _ => null, null, null);
                var menu = new DroidMenuViewModel(null, null, navigation, build, culture, cultures, settings, null, null, null, null) { IsOpened = true };
                // Single() also asserts that the menu has exactly one settings row.
                var row = menu.MenuItems.OfType<ISettingsMenuItemViewModel>().Single();
                // These are the rows that implement IMenuItemViewModelBase, in order; the settings
                // row is not among these titles.
                Assert.Equal(new[] { "Accounts", "Refer a friend", "Sign out" }, menu.MenuItems.OfType<IMenuItemViewModelBase>().Select(i => i.Title));
                // This stores a name without applying it, and the row still shows en-US, so the
                // flag follows the applied culture rather than the stored name.
                culture.ChangeCurrentCultureNameWithoutApplying("xx-YY");
                Assert.Equal("en-US", row.CultureName);

                row.Command.Execute();

                Assert.False(menu.IsOpened);
                // Navigated records each target, and the settings page must be the only one; its
                // general tab holds the language list.
                var general = Assert.IsType<SettingsViewModel>(navigation.Navigated.Single()).TabViewModelCollection.OfType<GeneralSettingsTabViewModel>().Single();
                var flagChanged = false;
                // This is set once a CultureName change is raised, which is what a bound row would
                // refresh on.
                row.PropertyChanged += (_, e) => flagChanged |= e.PropertyName == nameof(row.CultureName);
                // Choosing de-DE in the list applies it at once, with no separate save step run.
                general.SelectedLanguage = general.Languages.Single(l => l.CultureName == "de-DE");
                Assert.Equal("de-DE", CultureInfo.CurrentUICulture.Name);
                // This is read on the main thread to show that the culture reached a thread other
                // than the test's.
                Assert.Equal("de-DE", await main.ExecuteAsync(() => CultureInfo.CurrentCulture.Name));
                Assert.True(flagChanged);
                Assert.Equal("de-DE", row.CultureName);
            }
            finally
            {
                (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture, CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = before;
            }
        }

        [Fact]
        public async Task The_sign_out_row_closes_the_drawer_and_signs_the_user_out_of_the_hub_unless_the_build_disables_it()
        {
            using var client = new HubClient();
            client.Hub.AddUser("ann@example.com", "secret");
            client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            await client.SignIn();
            // Each call builds a fresh, open menu whose build configuration enables or disables
            // sign-out; nulls fill the dependencies the test leaves out.
            DroidMenuViewModel Menu(bool disabled) => new DroidMenuViewModel(null, null, null, Fake<IBuildConfiguration>.Create(("get_DisableSignOutButton", _ => disabled)),
                new CurrentCultureService(), new CulturesRepository(), null, client.Manager, null, null, null) { IsOpened = true };
            Assert.DoesNotContain("Sign out", Menu(true).MenuItems.OfType<IMenuItemViewModelBase>().Select(i => i.Title));
            var menu = Menu(false);
            // Sign out is the last titled row, and it is marked as a dangerous action.
            var signOut = menu.MenuItems.OfType<IMenuItemViewModelBase>().Last();
            Assert.Equal(("Sign out", true), (signOut.Title, signOut.IsDangerousAction));

            signOut.Command.Execute();

            Assert.False(menu.IsOpened);
            // Sign-out completes asynchronously, so the test polls until the client has no
            // logged-in user.
            await HubClient.Until(() => client.Manager.CId.LoggedInUser == null);
        }

        [Fact]
        public void In_settings_the_balance_panel_switch_hides_the_strip_the_quick_trade_agreement_names_the_broker_and_french_formats_the_strips_money()
        {
            using var hub = new HubServer(0);
            hub.AddUser("ann@example.com", "secret");
            hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);

            // This runs the whole app host against the hub with a script of typing, taps and
            // waits. It returns the exit code, an output that lists views with their ids, states
            // and texts, and the error text.
            var (code, output, errors) = HostStepsTests.Host(hub, "type EmailOrMiriNexIdTextInputLayout ann@example.com", "type PasswordTextInputLayout secret",
                "tap Log in", "wait 8", "tap Settings", "wait 2", "tap statusPanelSwitch", "tap languageComboBox", "tap Français (France)", "wait 2");

            // The error text is the failure message, so a failed run shows why it failed.
            Assert.True(code == 0, errors);
            Assert.Contains("BalanceLineView #balanceLineView gone", output);
            // The expected amount is formatted with the fr-FR culture, so its separators match
            // whatever .NET produces for French.
            Assert.Contains($"TextView #BalanceValue \"{10000m.ToString("N2", new CultureInfo("fr-FR"))} USD\"", output);
            Assert.Contains("TextView #QuickTradeModeAgreementTextView \"Note Quick trade disclaimer content Teldalio\"", output);
        }

        [Fact]
        public void The_headers_logo_opens_the_troubleshooting_page_and_open_account_opens_the_account_form_whose_screen_the_map_finds_by_its_interface()
        {
            var navigation = new RecordingNavigationService();
            var browser = Fake<IBrowserService>.Create(out var browserCalls);
            var form = Fake<ICreateCrossBrokerAccountViewModel>.Create();
            // Of the two factories, only the one returning form is reached, through the
            // open-account command.
            var header = new NavigationHeaderViewModel(Fake<IBuildConfiguration>.Create(("get_CBraltarTroubleshootingUrl", _ => "https://hub/troubleshooting/")),
                browser, navigation, () => form, null, Fake<ICIdLoggedInUserService>.Create(), () => null);

            header.TroubleshootingClickCommand.Execute();
            header.OpenAccountCommand.Execute();

            // The troubleshooting URL from the build configuration is opened in the internal
            // browser unchanged.
            Assert.Equal(("OpenInternalBrowser", "https://hub/troubleshooting/"), (browserCalls.Calls.Single().Name, (string)browserCalls.Calls.Single().Args[0]));
            Assert.Same(form, navigation.Navigated.Single());
            // The fragment map is queried with the concrete view-model type, not the interface the
            // form was faked from.
            Assert.Equal(typeof(Mobile.Droid.miriNex.Views.Account.CreateCrossBrokerAccountView), ViewModelToFragmentTypeMap.GetFragmentTypeForViewModel(typeof(CreateCrossBrokerAccountViewModel)));
        }
    }
}
