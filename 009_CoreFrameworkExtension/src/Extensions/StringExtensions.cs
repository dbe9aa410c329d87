namespace Core.Framework.Extension.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a string with at least one character, white space included.
        /// </summary>
        public static bool HasChars(this string value) => !string.IsNullOrEmpty(value);

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
