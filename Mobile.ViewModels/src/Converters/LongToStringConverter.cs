/*
 * Formats a long as text in the current culture; the private constructor leaves Instance as the
 * one shared converter.
 */
using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class LongToStringConverter : ValueConverter<long, string>
    {
        public static readonly LongToStringConverter Instance = new LongToStringConverter();

        private LongToStringConverter()
        {
        }

        protected override string TypedConvert(long value, object parameter) => value.ToString(CultureInfo.CurrentCulture);
    }
}
