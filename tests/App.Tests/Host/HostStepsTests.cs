using System;
using System.Diagnostics;
using System.Net;
using Android.Host;
using CIdHub;
using Mobile.Droid.miriNex;
using Xunit;

namespace App.Tests.Host
{
    // The user's steps through the host program, as the README runs it: a process of its own (the start sets process-wide
    // state), pointed by the settings CID_HUB_HOST and CID_HUB_PORT at the hub stand-in on a free port.
    public class HostStepsTests : IDisposable
    {
        private readonly HubServer _hub = new HubServer(0);

        public void Dispose() => _hub.Dispose();

        private (int Code, string Output, string Errors) Host(params string[] steps) => Host(_hub, steps);

        /// <summary>The host program's run with these steps against that stand-in: its exit code, standard output and error.</summary>
        internal static (int Code, string Output, string Errors) Host(HubServer hub, params string[] steps) => HostOn(hub, null, steps);

        /// <summary>The same, on that data folder (the host's --data-dir; null: a fresh one).</summary>
        internal static (int Code, string Output, string Errors) HostOn(HubServer hub, string dataDirectory, params string[] steps)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(typeof(AndroidProcess).Assembly.Location);
            if (dataDirectory != null)
            {
                start.ArgumentList.Add("--data-dir");
                start.ArgumentList.Add(dataDirectory);
            }
            foreach (var step in steps)
            {
                start.ArgumentList.Add("--step");
                start.ArgumentList.Add(step);
            }
            start.Environment[ProxyListsBuildConfiguration.HubHostSetting] = IPAddress.Loopback.ToString();
            start.Environment[ProxyListsBuildConfiguration.HubPortSetting] = hub.Port.ToString();
            using var host = Process.Start(start);
            var output = host.StandardOutput.ReadToEndAsync();
            var errors = host.StandardError.ReadToEnd();
            Assert.True(host.WaitForExit(120000), "the host did not end");
            return (host.ExitCode, output.Result, errors);
        }

        [Fact]
        public void The_user_signs_in_with_the_steps_typed_and_tapped_on_the_sign_in_screen()
        {
            _hub.AddUser("ann@example.com", "secret");

            var (code, output, errors) = Host("type EmailOrMiriNexIdTextInputLayout ann@example.com", "type PasswordTextInputLayout secret", "tap Log in", "wait 5");

            Assert.True(code == 0, errors);
            // Signed in, the app leaves the sign-in screen for the main screen (the typed credentials reached the hub, below).
            Assert.Contains("BalanceLineView #balanceLineView", output);
            Assert.Equal(new[] { "ann@example.com" }, _hub.SignedIn());
        }

        [Fact]
        public void The_invite_tabs_load_their_pages_a_mailto_link_starts_the_send_to_intent_and_the_pages_manage_profile_call_opens_the_profile_screen()
        {
            _hub.AddUser("ann@example.com", "secret");
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);

            var (code, output, errors) = Host("type EmailOrMiriNexIdTextInputLayout ann@example.com", "type PasswordTextInputLayout secret", "tap Log in", "wait 8",
                "item menu_list_recycler 1", "wait 2", "link web_view mailto:support@example.com", "script web_view NavigateToManageProfileJavaScriptBridge.postMessage");

            Assert.True(code == 0, errors);
            Assert.Contains("Navigating to http://web.platform.example/partners", output);
            Assert.Contains("Navigating to http://web.platform.example/settings", output);
            Assert.Contains("I/ActivityManager: START u0 {act=android.intent.action.SENDTO dat=mailto:support@example.com}", errors);
            Assert.Contains("ManageProfileItemView #ProfileItemView", output);
        }

        [Fact]
        public void A_step_on_a_view_that_is_not_on_the_screen_stops_the_run_with_a_message()
        {
            var (code, output, errors) = Host("tap Nowhere");

            Assert.Equal(1, code);
            Assert.Contains("--step \"tap Nowhere\": no view \"Nowhere\" on the screen.", errors);
            Assert.DoesNotContain("DroidApplication / ", output);
        }
    }
}
