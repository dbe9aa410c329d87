using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The horizontal zoom of a chart in pixels: the distance between two bars, the width of a bar's
    /// body and of its wick.
    /// </summary>
    public interface IZoomParameters
    {
        double BarSpacing { get; }

        double BarWidth { get; }

        double WickWidth { get; }
    }

    /// <summary>An immutable zoom; zooming makes a new one.</summary>
    public sealed class ZoomParameters : IZoomParameters
    {
        public ZoomParameters(double barSpacing, double barWidth, double wickWidth)
        {
            BarSpacing = barSpacing;
            BarWidth = barWidth;
            WickWidth = wickWidth;
        }

        public double BarSpacing { get; }
        public double BarWidth { get; }
        public double WickWidth { get; }

        public override string ToString() => $"{BarSpacing}/{BarWidth}/{WickWidth}";
    }

    /// <summary>
    /// A horizontal chart position: the index of the first (leftmost) visible bar and how many pixels
    /// of it are scrolled out to the left.
    /// </summary>
    public readonly struct ChartXCoordinate : IEquatable<ChartXCoordinate>
    {
        public ChartXCoordinate(int index, double offset)
        {
            Index = index;
            Offset = offset;
        }

        public int Index { get; }

        public double Offset { get; }

        private double ToPixels(IZoomParameters zoom) => Index * zoom.BarSpacing + Offset;

        private static ChartXCoordinate FromPixels(double pixels, IZoomParameters zoom)
        {
            var index = (int)Math.Floor(pixels / zoom.BarSpacing);
            return new ChartXCoordinate(index, pixels - index * zoom.BarSpacing);
        }

        /// <summary>Moving the content right (positive delta) brings earlier bars into view.</summary>
        public ChartXCoordinate MoveByPixels(double deltaX, IZoomParameters zoom) => FromPixels(ToPixels(zoom) - deltaX, zoom);

        public ChartXCoordinate MoveByIndex(double indexDelta, IZoomParameters zoom) => FromPixels(ToPixels(zoom) + indexDelta * zoom.BarSpacing, zoom);

        public double GetPixelDistance(ChartXCoordinate other, IZoomParameters zoom) => Math.Abs(ToPixels(zoom) - other.ToPixels(zoom));

        public bool Equals(ChartXCoordinate other) => Index == other.Index && Offset.Equals(other.Offset);

        public override bool Equals(object obj) => obj is ChartXCoordinate other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Index, Offset);

        public override string ToString() => $"{Index}{Offset:+0.##;-0.##}";
    }
}
