using System;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace Mobile.ViewModels.Chart
{
    /// <summary>The scales a small chart's canvas and its axes share: the axes set them, the canvas draws with them.</summary>
    public interface ICanvasContext
    {
        IYTransformation YTransformation { get; set; }

        IRoiDateTimeTransformation DateTimeTransformation { get; set; }

        /// <summary>Raised when either scale is replaced by another.</summary>
        event Action Updated;
    }

    public sealed class CanvasContext : ICanvasContext
    {
        private IYTransformation _yTransformation;
        private IRoiDateTimeTransformation _dateTimeTransformation;

        public IYTransformation YTransformation
        {
            get => _yTransformation;
            set
            {
                if (ReferenceEquals(_yTransformation, value))
                    return;
                _yTransformation = value;
                Updated?.Invoke();
            }
        }

        public IRoiDateTimeTransformation DateTimeTransformation
        {
            get => _dateTimeTransformation;
            set
            {
                if (ReferenceEquals(_dateTimeTransformation, value))
                    return;
                _dateTimeTransformation = value;
                Updated?.Invoke();
            }
        }

        public event Action Updated;
    }

    /// <summary>A measured axis label: its text, width and the y it is drawn at.</summary>
    public readonly struct LabelInfo
    {
        public LabelInfo(string text, float textWidth, double positionY)
        {
            Text = text;
            TextWidth = textWidth;
            PositionY = positionY;
        }

        public string Text { get; }
        public float TextWidth { get; }
        public double PositionY { get; }
    }

    /// <summary>The least and the greatest of some values (dates, equity points).</summary>
    public readonly struct MinMax<T>
    {
        public MinMax(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; }
        public T Max { get; }
    }
}
