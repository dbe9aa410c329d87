namespace Core.Framework.Extension.Extensions
{
    public static class ToStringExtensions
    {
        /// <summary>
        /// For log lines: a null value prints as nullValue.
        /// </summary>
        public static string ToStringOrNullValue<T>(this T value, string nullValue) => value == null ? nullValue : value.ToString();
    }
}
