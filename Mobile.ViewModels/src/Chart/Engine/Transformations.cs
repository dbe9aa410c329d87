using System;
using Common.Domain.Application.Events;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart
{
    /// <summary>Told when the chart's horizontal mapping (position or zoom) changes.</summary>
    public interface IDateTimeTransformationChangedListener
    {
        void OnDateTimeTransformationChanged();
    }

    /// <summary>
    /// The chart's horizontal mapping at one moment: its position, how many bars it has and its zoom.
    /// </summary>
    public interface IDateTimeTransformation
    {
        ChartXCoordinate XCoordinate { get; }

        int RecordCount { get; }

        IZoomParameters ZoomParameters { get; }
    }

    public sealed class DateTimeTransformation : IDateTimeTransformation
    {
        public DateTimeTransformation(ChartXCoordinate xCoordinate, int recordCount, IZoomParameters zoomParameters)
        {
            XCoordinate = xCoordinate;
            RecordCount = recordCount;
            ZoomParameters = zoomParameters;
        }

        public ChartXCoordinate XCoordinate { get; }
        public int RecordCount { get; }
        public IZoomParameters ZoomParameters { get; }
    }

    /// <summary>Maps bar indexes and times to horizontal pixels for a given transformation.</summary>
    public interface IDateTimeTransformationCalculator
    {
        /// <summary>The x of the middle of the bar with this index.</summary>
        double GetPixelByIndex(IDateTimeTransformation transformation, double index);

        double GetIndexByPixel(IDateTimeTransformation transformation, double pixel);

        double GetPixelDistanceFromIndexDistance(IDateTimeTransformation transformation, double indexDistance);

        double GetPixelByDateTime(IDateTimeTransformation transformation, DateTime dateTime);

        /// <summary>The open time of a bar in the user's time; past the last bar it goes on by the bars' step.</summary>
        DateTime GetUserDateTimeByIndex(int index);

        DateTime StartDate(IDateTimeTransformation transformation);

        DateTime EndDate(IDateTimeTransformation transformation);

        TimeSpan UserTimeOffset();
    }

    /// <summary>The calculator over a chart's bars; times are UTC shifted by the user's offset.</summary>
    public sealed class DateTimeTransformationCalculator : IDateTimeTransformationCalculator
    {
        private readonly IUIThreadDataManager _dataManager;

        public DateTimeTransformationCalculator(IUIThreadDataManager dataManager)
        {
            _dataManager = dataManager;
        }

        public TimeSpan Offset { get; set; }

        public double GetPixelByIndex(IDateTimeTransformation t, double index) =>
            (index - t.XCoordinate.Index + 0.5) * t.ZoomParameters.BarSpacing - t.XCoordinate.Offset;

        public double GetIndexByPixel(IDateTimeTransformation t, double pixel) =>
            (pixel + t.XCoordinate.Offset) / t.ZoomParameters.BarSpacing - 0.5 + t.XCoordinate.Index;

        public double GetPixelDistanceFromIndexDistance(IDateTimeTransformation t, double indexDistance) => indexDistance * t.ZoomParameters.BarSpacing;

        public double GetPixelByDateTime(IDateTimeTransformation t, DateTime dateTime) => GetPixelByIndex(t, GetIndexByDateTime(dateTime));

        public DateTime GetUserDateTimeByIndex(int index) => GetUtcByIndex(index) + Offset;

        public DateTime StartDate(IDateTimeTransformation t) => GetUtcByIndex(Math.Max(0, t.XCoordinate.Index));

        public DateTime EndDate(IDateTimeTransformation t) => GetUtcByIndex(Math.Max(0, t.XCoordinate.Index + VisibleBars(t)));

        public TimeSpan UserTimeOffset() => Offset;

        private static int VisibleBars(IDateTimeTransformation t) => t.ZoomParameters.BarSpacing > 0 ? (int)Math.Ceiling(1000 / t.ZoomParameters.BarSpacing) : 0;

        private DateTime GetUtcByIndex(int index)
        {
            var times = _dataManager.OpenTime;
            if (times.Count == 0)
                return DateTime.MinValue;
            if (index < times.Count)
                return times[Math.Max(0, index)].DateTime;
            var step = times.Count > 1 ? times[^1].DateTime - times[^2].DateTime : TimeSpan.FromMinutes(1);
            return times[^1].DateTime + TimeSpan.FromTicks(step.Ticks * (index - times.Count + 1));
        }

        /// <summary>The fractional index of a time: the bar it falls in, or beyond the ends by the bars' step.</summary>
        private double GetIndexByDateTime(DateTime dateTime)
        {
            var times = _dataManager.OpenTime;
            if (times.Count == 0)
                return 0;
            int lo = 0, hi = times.Count - 1;
            if (dateTime >= times[hi].DateTime)
            {
                var step = times.Count > 1 ? (times[hi].DateTime - times[hi - 1].DateTime).Ticks : TimeSpan.TicksPerMinute;
                return hi + (double)(dateTime - times[hi].DateTime).Ticks / Math.Max(1, step);
            }
            if (dateTime <= times[0].DateTime)
                return 0;
            while (hi - lo > 1)
            {
                var mid = (lo + hi) / 2;
                if (times[mid].DateTime <= dateTime) lo = mid; else hi = mid;
            }
            return lo + (double)(dateTime - times[lo].DateTime).Ticks / (times[hi].DateTime - times[lo].DateTime).Ticks;
        }
    }

    /// <summary>
    /// A panel's vertical mapping: the price at the top edge and how many pixels one price unit takes.
    /// </summary>
    public sealed class YTransformation : IYTransformation
    {
        public YTransformation(double topPrice, double pixelsPerPrice)
        {
            TopPrice = topPrice;
            PixelsPerPrice = pixelsPerPrice;
        }

        public double TopPrice { get; }
        public double PixelsPerPrice { get; }

        public double GetPixelByPrice(double price) => (TopPrice - price) * PixelsPerPrice;

        public double GetPriceByPixel(double pixel) => TopPrice - pixel / PixelsPerPrice;
    }

    /// <summary>Moves another transformation down by a number of pixels (room for a label above).</summary>
    public sealed class YTransformationWithOffset : IYTransformation
    {
        private readonly IYTransformation _transformation;
        private readonly float _offset;

        public YTransformationWithOffset(IYTransformation transformation, double offset)
        {
            _transformation = transformation;
            _offset = (float)offset;
        }

        public double TopPrice => _transformation.GetPriceByPixel(-_offset);
        public double PixelsPerPrice => _transformation.PixelsPerPrice;

        public double GetPixelByPrice(double price) => _transformation.GetPixelByPrice(price) + _offset;

        public double GetPriceByPixel(double pixel) => _transformation.GetPriceByPixel(pixel - _offset);
    }

    /// <summary>The transformation that puts min at the bottom and max at the top of a height, inside a padding.</summary>
    public static class YTransformationFactory
    {
        public static YTransformation Create(double min, double max, double height, double padding = 0)
        {
            var usable = Math.Max(1, height - 2 * padding);
            var range = max - min;
            if (range <= 0)
            {
                // One value: it stands in the middle.
                range = Math.Max(Math.Abs(max) * 0.01, 1e-6);
                max += range / 2;
            }
            var pixelsPerPrice = usable / range;
            return new YTransformation(max + padding / pixelsPerPrice, pixelsPerPrice);
        }
    }

    /// <summary>Fits a price range into a panel's height, keeping paddings free at the top and bottom.</summary>
    public interface IYTransformationCalculationService
    {
        IYTransformation Calculate(MinMax? minMax, double height, double topPadding, double bottomPadding);
    }

    [Core.Container.Attributes.Export(typeof(IYTransformationCalculationService))]
    public sealed class YTransformationCalculationService : IYTransformationCalculationService
    {
        public IYTransformation Calculate(MinMax? minMax, double height, double topPadding, double bottomPadding)
        {
            var range = minMax ?? new MinMax(0, 1);
            var usable = Math.Max(1, height - topPadding - bottomPadding);
            var priceRange = range.Range > 0 ? range.Range : Math.Max(Math.Abs(range.Max) * 0.01, 1e-6);
            var pixelsPerPrice = usable / priceRange;
            return new YTransformation(range.Max + (range.Range > 0 ? 0 : priceRange / 2) + topPadding / pixelsPerPrice, pixelsPerPrice);
        }
    }
}
