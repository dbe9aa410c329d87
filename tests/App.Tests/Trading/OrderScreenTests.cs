using System;
using System.Linq;
using System.Text.RegularExpressions;
using App.Tests.Host;
using CIdHub;
using Xunit;

namespace App.Tests.Trading
{
    /// <summary>
    /// The order screens as the user reaches them, through the host program from the app's start against the hub stand-in:
    /// its views and layouts, and the requests the views' taps send from the UI thread.
    /// </summary>
    public class OrderScreenTests : IDisposable
    {
        private static readonly string[] SignIn =
            { "type EmailOrMiriNexIdTextInputLayout ann@example.com", "type PasswordTextInputLayout secret", "tap Log in", "wait 8" };

        private readonly HubServer _hub = new HubServer(0);

        public OrderScreenTests()
        {
            _hub.AddUser("ann@example.com", "secret");
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        public void Dispose() => _hub.Dispose();

        private (string Output, string[] Errors) Run(params string[] steps)
        {
            var (code, output, errors) = HostStepsTests.Host(_hub, SignIn.Concat(steps).ToArray());
            Assert.True(code == 0, errors);
            // The push token that the platform's stand-in cannot give is the one warning a start logs.
            return (output, output.Split('\n').Where(l => Regex.IsMatch(l, @"^\S+ \[(ERROR|WARN|DEVERROR)\]") && !l.Contains("PushTokenSource")).ToArray());
        }

        [Fact]
        public void A_buy_from_the_watchlist_opens_a_position_that_its_row_closes_into_the_history()
        {
            var (output, errors) = Run("tap watchlist_item_with_spark_chart_buy_button", "wait 2", "tap NewOrderBottomControl", "wait 2",
                                       "tap Positions", "wait 2", "tap positions_item_close_button", "wait 3", "tap History", "wait 3");

            Assert.Empty(errors);
            Assert.Matches(@"TextView #SymbolName ""EURUSD""", output);
            Assert.DoesNotMatch(@"#positions_item_symbol_name", output);
        }

        [Fact]
        public void An_order_whose_size_is_cleared_stays_on_the_screen_with_the_size_message_and_opens_nothing()
        {
            var (output, errors) = Run("tap watchlist_item_with_spark_chart_buy_button", "wait 2", "type SizeWithExpectedMarginControl x",
                                       "tap NewOrderBottomControl", "wait 2");

            Assert.Empty(errors);
            Assert.Contains(@"TextView ""Size must be greater than zero""", output);
            Assert.Contains("StickyButton #NewOrderBottomControl", output);
            Assert.DoesNotMatch(@"#positions_item_symbol_name", output);
        }
    }
}
