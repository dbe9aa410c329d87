namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// Turns device-independent units into pixels with the screen density given once at start.
    /// </summary>
    public static class ScaleExtensions
    {
        private static double _density = 1d;

        public static void Initialize(double density)
        {
            _density = density;
        }

        public static double ToPixels(this double deviceIndependentUnits) => deviceIndependentUnits * _density;

        public static double ToPixels(this int deviceIndependentUnits) => deviceIndependentUnits * _density;

        public static float ToPixelsFloat(this int deviceIndependentUnits) => (float)(deviceIndependentUnits * _density);

        public static float ToPixelsFloat(this float deviceIndependentUnits) => (float)(deviceIndependentUnits * _density);

        /// <summary>Pixels back to device-independent units.</summary>
        public static double ToDiu(this float pixels) => pixels / _density;

        public static double ToDiu(this double pixels) => pixels / _density;

        /// <summary>Whole pixels: rounds to the nearest (halves to even).</summary>
        public static double Round(this double pixels) => System.Math.Round(pixels);
    }
}
