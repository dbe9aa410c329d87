namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    /// <summary>
    /// The part of the chart's bars on screen: from the position's first bar to the last that fits the width.
    /// </summary>
    public interface IViewPort
    {
        ChartXCoordinate XCoordinate { get; }

        int MaxVisibleIndex { get; }

        /// <summary>The first index when the last bar stands at the right edge (the position a new chart opens at).</summary>
        int DefaultStartIndex { get; }
    }

    public sealed class ViewPort : IViewPort
    {
        public ViewPort(ChartXCoordinate xCoordinate, int maxVisibleIndex, int defaultStartIndex)
        {
            XCoordinate = xCoordinate;
            MaxVisibleIndex = maxVisibleIndex;
            DefaultStartIndex = defaultStartIndex;
        }

        public ChartXCoordinate XCoordinate { get; }
        public int MaxVisibleIndex { get; }
        public int DefaultStartIndex { get; }

        /// <summary>The view port of a width in pixels; the last bar keeps a gap of rightMarginBars to the edge.</summary>
        public static ViewPort Create(ChartXCoordinate xCoordinate, double width, IZoomParameters zoom, int recordCount, int rightMarginBars)
        {
            var visible = zoom.BarSpacing > 0 ? (int)System.Math.Ceiling((width + xCoordinate.Offset) / zoom.BarSpacing) : 0;
            var defaultStart = System.Math.Max(0, recordCount + rightMarginBars - visible);
            return new ViewPort(xCoordinate, xCoordinate.Index + visible - 1, defaultStart);
        }
    }
}
