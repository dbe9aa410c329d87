// ReSharper disable once CheckNamespace

namespace Core.Framework.Extension.Extensions
{
    public static class BytesExtensions
    {
        /// <summary>
        /// Integer division, so 3,000,000 bytes gives 2, and anything under 1,048,576 gives 0.
        /// </summary>
        public static long BytesToMegabytes(this long bytes) => bytes / 1024 / 1024;

        /// <summary>
        /// The decimal literals keep the fraction: 3,000,000 bytes gives about 2.861.
        /// </summary>
        public static decimal BytesToMegabytesWithPrecision(this long bytes) => bytes / 1024m / 1024m;

        public static decimal BytesToMegabytesWithPrecision(this int bytes) => bytes / 1024m / 1024m;

        public static int KilobytesToMegabytes(this int kilobytes) => kilobytes / 1024;

        /// <summary>
        /// The cast truncates toward zero, so 1.5 gives 1,572,864; from 2048 megabytes up the
        /// product is beyond int range and the cast throws OverflowException.
        /// </summary>
        public static int MegabytesToBytes(this decimal megabytes) => (int)(megabytes * 1024 * 1024);
    }
}
