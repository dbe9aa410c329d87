/*
 * Formats an int as text in the current culture, for example with group separators where the
 * culture's format calls for them, through the single shared Instance.
 */
using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class IntToStringConverter : ValueConverter<int, string>
    {
        public static readonly IntToStringConverter Instance = new IntToStringConverter();

        private IntToStringConverter()
        {
        }

        protected override string TypedConvert(int value, object parameter) => value.ToString(CultureInfo.CurrentCulture);
    }
}
