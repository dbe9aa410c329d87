using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Any value as its text in the current culture; null as an empty text.
    /// </summary>
    public sealed class ObjectToStringConverter : ValueConverter<object, string>
    {
        public static readonly ObjectToStringConverter Instance = new ObjectToStringConverter();

        private ObjectToStringConverter()
        {
        }

        protected override string TypedConvert(object value, object parameter)
        {
            return value is System.IFormattable formattable ? formattable.ToString(null, CultureInfo.CurrentCulture) : value?.ToString() ?? string.Empty;
        }
    }
}
