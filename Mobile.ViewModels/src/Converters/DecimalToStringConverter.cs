using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A decimal as text in the current culture, and typed text back to a decimal; no value and text
    /// that is no number are null.
    /// </summary>
    public sealed class DecimalToStringConverter : ValueConverter<decimal?, string>
    {
        public static readonly DecimalToStringConverter Instance = new DecimalToStringConverter();

        private DecimalToStringConverter()
        {
        }

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return value?.ToString(CultureInfo.CurrentCulture) ?? string.Empty;
        }

        protected override decimal? TypedConvertBack(string value, object parameter)
        {
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out var result) ? result : null;
        }

        /// <summary>The same text without a binding (a view's first frame).</summary>
        public static string ConvertStatic(decimal? value) => Instance.TypedConvert(value, null);
    }
}
