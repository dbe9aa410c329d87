namespace Core.Framework.Extension.Extensions
{
    public static class DoubleExtensions
    {
        /// <summary>The largest whole number not above the value.</summary>
        public static double Floor(this double value) => global::System.Math.Floor(value);
    }
}
