namespace Mobile.ViewModels.Chart.Geometry
{
    /// <summary>
    /// A screen rectangle in pixels (left/top inclusive), used for the touch areas of chart labels.
    /// </summary>
    public sealed class Bounds
    {
        public static readonly Bounds Empty = new(0f, 0f, 0f, 0f);

        private Bounds(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; }
        public float Top { get; }
        public float Right { get; }
        public float Bottom { get; }
        public float Width => Right - Left;
        public float Height => Bottom - Top;

        public static Bounds CreateByCoordinateAndSize(float left, float top, float width, float height) =>
            new(left, top, left + width, top + height);

        public static Bounds CreateByRectCoordinates(double left, double top, double right, double bottom) =>
            new((float)left, (float)top, (float)right, (float)bottom);

        public override string ToString() => $"[{Left}, {Top}, {Right}, {Bottom}]";
    }
}
