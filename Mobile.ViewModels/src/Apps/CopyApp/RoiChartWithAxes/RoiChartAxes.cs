using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.User;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>Maps the dates of a ROI or equity chart to x pixels across its width, and back (the user's time).</summary>
    public interface IRoiDateTimeTransformation
    {
        double GetPixelByDateTime(DateTime dateTime);

        DateTime GetUserDateTimeByPixel(double pixel);
    }

    public sealed class RoiDateTimeTransformation : IRoiDateTimeTransformation
    {
        private readonly DateTime _min;
        private readonly double _ticksPerPixel;
        private readonly IUserTimeOffsetService _userTime;

        public RoiDateTimeTransformation(DateTime min, DateTime max, int width, IUserTimeOffsetService userTime)
        {
            _min = min;
            _userTime = userTime;
            _ticksPerPixel = (double)Math.Max(1, (max - min).Ticks) / Math.Max(1, width);
        }

        public double GetPixelByDateTime(DateTime dateTime) => (dateTime - _min).Ticks / _ticksPerPixel;

        public DateTime GetUserDateTimeByPixel(double pixel) =>
            _userTime.UtcToUserTime(DateTime.SpecifyKind(_min.AddTicks((long)(pixel * _ticksPerPixel)), DateTimeKind.Utc));
    }

    /// <summary>The date axis: the first and last date of the line.</summary>
    public sealed class AxisXViewModel
    {
        public AxisXViewModel(IEnumerable<DateTime> dates)
        {
            var all = dates.ToList();
            MinMax = all.Count == 0 ? default : new MinMax<DateTime>(all.Min(), all.Max());
        }

        public MinMax<DateTime> MinMax { get; }
    }

    /// <summary>The value axis: the range of the line's values and how a label shows one.</summary>
    public sealed class AxisYViewModel
    {
        public AxisYViewModel(MinMax minMax, string formatText)
        {
            MinMax = minMax;
            FormatText = formatText;
        }

        public MinMax MinMax { get; }
        public string FormatText { get; }
    }
}
