/*
 * Checks the copy charts' coordinate maths. ROI points are placed by date across the width and by
 * value on a 100-pixel height. The date axis converts pixels back to dates shifted by the user's
 * time zone offset, and equity min and max over all lines are rounded to tens.
 */
using System;
using Common.Domain.Copy.Equity;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Xunit;
using Roi = Common.Domain.Copy.Roi.Roi;

namespace App.Tests.ViewModels.CopyApp
{
    public class CopyChartsTests
    {
        [Fact]
        public void The_roi_line_spans_the_width_by_date_and_the_date_axis_reads_the_same_dates_back_in_the_users_time()
        {
            var start = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var rois = new[] { new Roi(start, 0), new Roi(start.AddDays(1), 10), new Roi(start.AddDays(4), 5) };
            // Value 0 maps to pixel 100 and value 10 to pixel 0, as the expected points show.
            var y = YTransformationFactory.Create(0, 10, 100);

            // The dates span 4 days over 400 pixels, so days 0, 1 and 4 give x 0, 100 and 400;
            // values 0, 10 and 5 give y 100, 0 and 50.
            var points = RoiChartPointCalculator.CreatePoints(y, rois, 400, (px, py) => (px, py));
            var zone = new Mobile.ViewModels.Settings.TimezoneOffsetValueSource(new App.Tests.ViewModels.Account.SettingsAndDialogTests.MemoryStorage());
            zone.SetValue(TimeSpan.FromHours(3));
            var dates = new RoiDateTimeTransformation(start, start.AddDays(4), 400, new Common.Domain.Time.UserTimeService(App.Tests.Domain.Trading.Fake.Of<Common.Domain.Time.ITimeService>(), zone));

            Assert.Equal(new[] { (0f, 100f), (100f, 0f), (400f, 50f) }, points);
            Assert.Equal(100, dates.GetPixelByDateTime(start.AddDays(1)), 6);
            // Pixel 200 is day 2, and the 3-hour offset set on the zone is added for the user's
            // time.
            Assert.Equal(start.AddDays(2).AddHours(3), dates.GetUserDateTimeByPixel(200)); // in the user's time zone
        }

        [Fact]
        public void The_equity_axis_covers_every_line_of_the_chart_in_round_steps()
        {
            var start = DateTime.UtcNow;
            var equities = new[] { new Equity(start, 1020, 1000, 987, 1030), new Equity(start.AddDays(1), 1100, 1000, 1090, 1163) };

            // The lowest value over all lines is 987, rounded down to 980, and the highest is
            // 1163, rounded up to 1170.
            var minMax = equities.GetMinMaxByAllValues().GetRoundedEquityMinMax();

            Assert.Equal((980d, 1170d), (minMax.Min, minMax.Max));
        }
    }
}
