/*
 * Runs the host program from the app's start against a hub server instance, feeding it scripted
 * steps, and checks the views it prints and the lines it logs. Each test gets a new instance, so
 * the constructor adds the user and the account to a fresh hub before every test, and Dispose
 * closes that hub afterwards. Run always puts the sign-in steps ahead of a test's own taps, types,
 * clears and waits. It fails the test on a nonzero exit code and hands back the whole output
 * together with the logged error and warning lines. Most tests expect that list of lines to be
 * empty.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using App.Tests.Host;
using CIdHub;
using Xunit;

namespace App.Tests.Trading
{
    /// <summary>
    /// The order screens (and the create-alert and close-positions screens) as the user reaches them, through the host program
    /// from the app's start against the hub stand-in: its views and layouts, and the requests the views' taps send from the UI thread.
    /// </summary>
    public class OrderScreenTests : IDisposable
    {
        /// <summary>
        /// These steps open every run, and the email and password must match the user the
        /// constructor adds to the hub; without them the host stays on the login screen.
        /// </summary>
        private static readonly string[] SignIn =
            { "type EmailOrMiriNexIdTextInputLayout ann@example.com", "type PasswordTextInputLayout secret", "tap Log in", "wait 8" };

        /// <summary>
        /// A separate hub for each test instance, so trades made in one test cannot show up in
        /// another.
        /// </summary>
        private readonly HubServer _hub = new HubServer(0);

        public OrderScreenTests()
        {
            _hub.AddUser("ann@example.com", "secret");
            // The same account OrdersTests creates: the broker name, USD, 10000 and 100.
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        public void Dispose() => _hub.Dispose();

        /// <summary>
        /// Returns the host's complete output and the subset of its lines that count as errors for
        /// the assertions.
        /// </summary>
        private (string Output, string[] Errors) Run(params string[] steps)
        {
            var (code, output, errors) = HostStepsTests.Host(_hub, SignIn.Concat(steps).ToArray());
            // The host's own error text becomes the failure message, so a crash shows why. After
            // this, a line counts as an error when its first word is followed by a single space
            // and a bracketed ERROR, WARN or DEVERROR level; a line like "t [WARN] x" counts.
            Assert.True(code == 0, errors);
            // The push token that the platform's stand-in cannot give is the one warning a start logs.
            return (output, output.Split('\n').Where(l => Regex.IsMatch(l, @"^\S+ \[(ERROR|WARN|DEVERROR)\]") && !l.Contains("PushTokenSource")).ToArray());
        }

        [Fact]
        public void A_buy_from_the_watchlist_opens_a_position_that_its_row_closes_into_the_history()
        {
            // The watchlist's buy button opens the order screen and its bottom control sends the
            // order; the position row's close button then closes it, and History shows the closed
            // trade.
            var (output, errors) = Run("tap watchlist_item_with_spark_chart_buy_button", "wait 2", "tap NewOrderBottomControl", "wait 2",
                                       "tap Positions", "wait 2", "tap positions_item_close_button", "wait 3", "tap History", "wait 3");

            Assert.Empty(errors);
            Assert.Matches(@"TextView #SymbolName ""EURUSD""", output);
            // The printed views hold no positions row, so the close has removed the position.
            Assert.DoesNotMatch(@"#positions_item_symbol_name", output);
            // The history row shows the size in lots and the money in two digits, as the positions do.
            Assert.Contains(@"TextView #Size ""0.01""", output);
            // The profit may carry a minus sign but always has exactly two decimals, for example
            // "-1.25" or "0.40".
            Assert.Matches(@"TextView #PnL ""-?\d+\.\d\d""", output);
        }

        [Fact]
        public void A_closed_trades_deal_page_hides_the_closed_by_rows_dash_with_the_row()
        {
            // The same trade and close as above, and then a tap on the history row's symbol name
            // opens the closed trade's deal page.
            var (output, errors) = Run("tap watchlist_item_with_spark_chart_buy_button", "wait 2", "tap NewOrderBottomControl", "wait 2",
                                       "tap Positions", "wait 2", "tap positions_item_close_button", "wait 3", "tap History", "wait 4",
                                       "tap SymbolName", "wait 3");

            Assert.Empty(errors);
            // Both the closed-by group and its dash are printed as gone, and the bare word Dash
            // appears nowhere in the output.
            Assert.Contains("Group #group_closed_by gone", output);
            Assert.Contains(@"TextView #tv_closed_by_dash ""-"" gone", output);
            Assert.DoesNotContain(@"""Dash""", output);
        }

        [Fact]
        public void The_symbol_state_icon_opens_its_dialog_and_close_positions_closes_the_open_ones()
        {
            // The row's status icon opens a dialog that ok_button dismisses. The positions
            // footer's close button then opens the close-positions screen, and its close button
            // closes every open position.
            var (output, errors) = Run("tap watchlist_item_with_spark_chart_buy_button", "wait 2", "tap NewOrderBottomControl", "wait 2",
                                       "tap watchlist_item_with_spark_chart_status_image_view", "tap ok_button", "tap Positions", "wait 2",
                                       "tap positions_footer_close_button", "wait 1", "tap close_filtered_positions_close", "wait 3");

            Assert.Empty(errors);
            Assert.DoesNotMatch(@"#positions_item_symbol_name", output);
        }

        [Fact]
        public void A_new_alert_starts_at_the_symbols_bid_and_one_whose_price_is_emptied_is_not_set()
        {
            // Opens the price alerts, starts a new alert with the icon button, opens the symbol
            // picker and chooses GBPUSD; the second run repeats these steps.
            string[] pick = { "tap Price alerts", "wait 1", "tap IconButton", "wait 2", "tap view_symbol_selected_item", "wait 1", "tap GBPUSD" };
            var (output, errors) = Run(pick);

            Assert.Empty(errors);
            // The quote text reads "bid / ask", so the capture takes the digits before " /".
            // Invariant culture parses "." as the decimal point on any machine.
            var bid = decimal.Parse(Regex.Match(output, @"#priceAlerts_createNewAlert_symbolQuotesTextView ""([\d.]+) /").Groups[1].Value, CultureInfo.InvariantCulture);
            // The price field must print exactly one digit, a point and five decimals.
            var price = Regex.Match(output, @"#material_incrementable_numeric_control_text_input_edit_text ""(\d\.\d{5})""").Groups[1].Value;
            // The band of 0.001 either side of the bid leaves room for quotes that move between
            // the two readings.
            Assert.InRange(decimal.Parse(price, CultureInfo.InvariantCulture), bid - 0.001m, bid + 0.001m);

            (output, errors) = Run(pick.Concat(new[] { "clear priceAlerts_createNew_incrementableNumberControl", "tap Create alert", "wait 2" }).ToArray());

            // The second run starts the host over, repeats the picks, empties the price control
            // and taps Create alert, and that refusal must also log no errors.
            Assert.Empty(errors);
            // Set, the alert would close the screen.
            Assert.Contains("CreateNewAlertContentView", output);
        }

        [Fact]
        public void An_order_whose_size_is_cleared_stays_on_the_screen_with_the_size_message_and_opens_nothing()
        {
            // Typing "x" into the size control leaves no valid size, so the tap on the bottom
            // control must be refused.
            var (output, errors) = Run("tap watchlist_item_with_spark_chart_buy_button", "wait 2", "type SizeWithExpectedMarginControl x",
                                       "tap NewOrderBottomControl", "wait 2");

            Assert.Empty(errors);
            Assert.Contains(@"TextView ""Size must be greater than zero""", output);
            // The bottom control is still printed, so the order screen stayed open.
            Assert.Contains("StickyButton #NewOrderBottomControl", output);
            Assert.DoesNotMatch(@"#positions_item_symbol_name", output);
        }
    }
}
