using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The value put into the format the binding passes as its parameter (for example "{0:n2}" or a
    /// localized template); without a format, the value's own text.
    /// </summary>
    public sealed class StringFormatConverter : ValueConverter<object, string>
    {
        public static readonly StringFormatConverter Instance = new StringFormatConverter();

        private StringFormatConverter()
        {
        }

        protected override string TypedConvert(object value, object parameter)
        {
            if (parameter is string format)
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }

            return value?.ToString() ?? string.Empty;
        }

        /// <summary>The same formatting without a binding (a view's first frame).</summary>
        public static string ConvertStatic(string format, object value) => Instance.TypedConvert(value, format);
    }
}
