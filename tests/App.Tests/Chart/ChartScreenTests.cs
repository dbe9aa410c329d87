/*
 * Drives the app end to end. Each test logs in through the host runner as a user the hub holds,
 * holds a watchlist row to open the chart, and then runs its own steps. It then searches the
 * printed screen dump for view ids, texts and "gone" states. Steps are plain strings such as tap,
 * type, touch, item and wait, run in order.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using App.Tests.Host;
using CIdHub;
using Xunit;

namespace App.Tests.Chart
{
    /// <summary>
    /// The full-screen chart as the user reaches it (a watchlist row held), through the host program from the app's start against
    /// the hub stand-in: its settings rows, drawing sheets and options, and what the chart shows after them.
    /// </summary>
    public class ChartScreenTests : IDisposable
    {
        /// <summary>
        /// Login and chart opening run first in every test. The credentials match the user the
        /// constructor adds.
        /// </summary>
        private static readonly string[] OpenChart =
        {
            "type EmailOrMiriNexIdTextInputLayout ann@example.com", "type PasswordTextInputLayout secret", "tap Log in", "wait 8",
            "hold EURUSD", "wait 2",
        };

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own hub, which Dispose
        /// shuts down.
        /// </summary>
        private readonly HubServer _hub = new HubServer(0);

        public ChartScreenTests()
        {
            // The user and account must exist before Run, because OpenChart logs in with these
            // credentials.
            _hub.AddUser("ann@example.com", "secret");
            _hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        public void Dispose() => _hub.Dispose();

        /// <summary>The screen after the steps; the run ends well and logs no error (the push token's warning aside).</summary>
        private string Run(params string[] steps)
        {
            // The OpenChart steps always come before the test's own steps.
            var (code, output, errors) = HostStepsTests.Host(_hub, OpenChart.Concat(steps).ToArray());
            // A nonzero exit code fails the test, with the error text as the message.
            Assert.True(code == 0, errors);
            // Lines that start with a token followed by [ERROR], [WARN] or [DEVERROR] fail the run
            // unless they come from PushTokenSource.
            Assert.Empty(output.Split('\n').Where(l => Regex.IsMatch(l, @"^\S+ \[(ERROR|WARN|DEVERROR)\]") && !l.Contains("PushTokenSource")));
            // Carriage returns are removed, so assertions can match "\n" line ends.
            return output.Replace("\r", "");
        }

        /// <summary>
        /// Opens the indicators sheet and filters it by the given text. It picks the first match,
        /// waits, and then opens that indicator's settings row for editing.
        /// </summary>
        private static string[] AddIndicator(string filter) =>
            new[] { "tap id_indicators", "tap chart_indicator_sheet_search_text", $"type indicatorFilterTextInputLayout {filter}",
                    "item filteredIndicatorsRecyclerView 0", "wait 1", "tap chart_indicator_sheet_edit", "tap indicatorItemClickableView" };

        [Fact]
        public void A_moving_averages_period_is_stepped_up_and_its_source_picked_in_its_settings_rows()
        {
            // One increment sets the period and the Close then Open taps change the source, so the
            // summary reads Open, 15, Simple.
            var output = Run(AddIndicator("mov").Concat(new[] { "tap material_incrementable_numeric_control_increment_button", "tap Close", "tap Open" }).ToArray());

            Assert.Contains(@"#indicatorItemParametersTextView ""(Open, 15, Simple)""", output);
            Assert.Contains(@"#material_incrementable_numeric_control_text_input_edit_text ""15""", output);
        }

        [Fact]
        public void Bollinger_bands_period_deviations_and_type_are_typed_and_picked_in_their_settings_rows()
        {
            var output = Run(AddIndicator("boll").Concat(new[] { "type integerParameterNumericControl 30", "type doubleParameterNumericControl 2.5",
                                                                  "tap Simple", "tap Weighted" }).ToArray());

            // The typed period and deviations and the Weighted pick all show in the summary, while
            // the source stays Close.
            Assert.Contains(@"#indicatorItemParametersTextView ""(Close, 30, 2.5, Weighted)""", output);
        }

        /// <summary>A trend line drawn by hand from the drawings sheet (two touches), picked when it is made.</summary>
        private static readonly string[] TrendLine =
        {
            "tap id_drawing", "tap chart_drawings_panel_view_icons_panel_trend_line_image", "tap chartDrawingsSetUpSwitcherDrawingShapeRing",
            "tap chartDrawingsSetUpSwitcherDialogOkButton", "touch MainPanel_ActiveDragLayer 100 300", "touch MainPanel_ActiveDragLayer 400 150",
        };

        /// <summary>
        /// Two touches on the line pick it and the editor opens. Typing 7 into the width and 9 into
        /// the dash both end at the cap of 5. The custom colour is then applied.
        /// </summary>
        [Fact]
        public void A_trend_line_picked_by_a_tap_gets_its_width_and_dash_in_the_editor_capped_at_5_and_its_colour_from_the_colour_picker()
        {
            // The dash field is the one showing "0".
            var output = Run(TrendLine.Concat(new[] { "touch MainPanel_ActiveDragLayer 250 40", "touch MainPanel_ActiveDragLayer 250 225", "tap EditImageView",
                "tap imbView", "tap colorIcon", "type material_incrementable_numeric_control 7", "type 0 9", "tap button_custom", "tap color_23", "tap apply_button" }).ToArray());

            // The details sheet line ends right after its id, so the sheet is shown and not gone.
            Assert.Contains("FullScreenChartDrawingDetailsSheetView #FullScreenChartDrawingDetailsSheetView\n", output);
            // Exactly two fields read "5": the width and the dash, both capped.
            Assert.Equal(2, Regex.Matches(output, @"#material_incrementable_numeric_control_text_input_edit_text ""5""").Count);
            // A colour of the picker is none of the row's ready colours: Custom is underlined in it.
            Assert.Contains("View #view_custom_underline\n", output);
            // No dialog remains open after apply.
            Assert.DoesNotContain("[dialog]", output);
        }

        [Fact]
        public void A_trend_lines_point_is_moved_by_its_coordinates_and_its_lock_hides_the_coordinates_and_rotate_buttons()
        {
            // Opens the coordinates sheet, types a price into the point's field, and then locks
            // the line.
            var output = Run(TrendLine.Concat(new[] { "tap EditCoordinatesImageView", "type parameter_value 1.2345", "tap LockImageView" }).ToArray());

            // The typed price is shown with five decimals.
            Assert.Contains(@"#material_incrementable_numeric_control_text_input_edit_text ""1.23450""", output);
            // Locking hides the coordinates sheet and also the coordinates and rotate buttons.
            Assert.Contains("FullScreenChartDrawingCoordinatesSheetView #FullScreenChartDrawingCoordinatesSheetView gone", output);
            Assert.Contains("ImageView #EditCoordinatesImageView gone", output);
            Assert.Contains("ImageView #RotateClockwiseImageView gone", output);
        }

        [Fact]
        public void A_fibonacci_retracements_level_is_changed_in_its_levels_sheet()
        {
            // Same drawing route as the trend line but through the fibonacci group, and then the
            // levels sheet opens and one level is typed.
            var output = Run("tap id_drawing", "tap chart_drawings_panel_view_fibonacci_click_area", "tap chart_drawings_panel_view_icons_panel_fibonacci_retracement_image",
                "tap chartDrawingsSetUpSwitcherDrawingShapeRing", "tap chartDrawingsSetUpSwitcherDialogOkButton", "touch MainPanel_ActiveDragLayer 100 300",
                "touch MainPanel_ActiveDragLayer 400 150", "tap EditLevelsImageView", "type percentageNumericControl 30");

            Assert.Contains("FullScreenChartDrawingLevelsSheetView #FullScreenChartDrawingLevelsSheetView\n", output);
            // The level is shown with two decimals.
            Assert.Contains(@"#material_incrementable_numeric_control_text_input_edit_text ""30.00""", output);
        }

        [Fact]
        public void The_grid_switched_off_on_the_options_sheet_leaves_the_open_chart()
        {
            // One tap on the grid option switches the grid off; the options sheet stays open, with
            // its title showing.
            var output = Run("tap id_settings", "tap chartOptionsGridOption");

            Assert.Contains(@"TextView #title_tv ""Grid""", output);
            // Both grid line views are gone from the chart.
            Assert.Contains("HorizontalGridLines #HorizontalGridLines gone", output);
            Assert.Contains("VerticalGridLines #VerticalGridLines gone", output);
        }

        [Fact]
        public void The_tooltip_tile_opens_the_chart_tutorial()
        {
            // The tooltip tile opens the tutorial on its first slide.
            var output = Run("tap id_settings", "tap chartOptionsTooltipOption");

            Assert.Contains(@"TextView #tvTutorialTitle ""Improved chart panel""", output);
        }

        [Fact]
        public void Period_separators_and_tick_volume_switched_on_on_the_options_sheet_show_on_the_open_chart()
        {
            // Each tap switches on one overlay. A dump line that ends right after the id means the
            // view is shown.
            var output = Run("tap id_settings", "tap separators_sheet_option", "tap volume_sheet_option");

            Assert.Contains("PeriodSeparators #PeriodSeparators\n", output);
            Assert.Contains("TickVolumeView #TickVolumeView\n", output);
        }
    }
}
