namespace Mobile.ViewModels.Chart
{
    /// <summary>How big a chart is shown: only the maximized (full-screen) chart takes gestures.</summary>
    public enum ChartSize
    {
        Small,
        Embedded,
        Maximized
    }

    /// <summary>Whether a panel fits its price range to the visible bars or keeps the user's.</summary>
    public enum ScaleMode
    {
        Auto,
        Manual
    }

    /// <summary>How a requested chart position is held within the data: a fling may run past the edge once.</summary>
    public enum CoercionMode
    {
        Default,
        AllowOverScroll
    }

    /// <summary>The lowest and highest price of a range of bars.</summary>
    public readonly struct MinMax
    {
        public MinMax(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }
        public double Max { get; }
        public double Range => Max - Min;
        public double Delta => Range;
    }
}
