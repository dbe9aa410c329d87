namespace Core.Framework.Extension.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a string with at least one character, white space included.
        /// </summary>
        public static bool HasChars(this string value) => !string.IsNullOrEmpty(value);

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>
        /// The number the text holds (optional leading sign, '.' as decimal point), or defaultValue
        /// when it holds none.
        /// </summary>
        public static decimal ParseDecimalOrDefault(this string value, decimal defaultValue) =>
            decimal.TryParse(value, global::System.Globalization.NumberStyles.AllowLeadingSign | global::System.Globalization.NumberStyles.AllowDecimalPoint,
                global::System.Globalization.CultureInfo.InvariantCulture, out var result) ? result : defaultValue;

        /// <summary>
        /// string.Format on the template the string holds (the localized templates with {0}).
        /// </summary>
        public static string Format(this string format, params object[] args) => string.Format(format, args);

        /// <summary>The text with its first letter in upper case and the others in lower case ("" stays "").</summary>
        public static string OnlyFirstLetterInUpperCase(this string value) =>
            string.IsNullOrEmpty(value) ? value : char.ToUpperInvariant(value[0]) + value.Substring(1).ToLowerInvariant();
    }
}
