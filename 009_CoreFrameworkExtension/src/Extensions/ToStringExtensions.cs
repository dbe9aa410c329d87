namespace Core.Framework.Extension.Extensions
{
    public static class ToStringExtensions
    {
        /// <summary>
        /// For log lines: a null value prints as nullValue ("null" when not given).
        /// </summary>
        public static string ToStringOrNullValue<T>(this T value, string nullValue = "null") => value == null ? nullValue : value.ToString();
    }
}
