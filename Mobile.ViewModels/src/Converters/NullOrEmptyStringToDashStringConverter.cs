using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A text as it is, or a dash when there is none.
    /// </summary>
    public sealed class NullOrEmptyStringToDashStringConverter : ValueConverter<string, string>
    {
        public static readonly NullOrEmptyStringToDashStringConverter Instance = new NullOrEmptyStringToDashStringConverter();

        private NullOrEmptyStringToDashStringConverter()
        {
        }

        protected override string TypedConvert(string value, object parameter) => string.IsNullOrEmpty(value) ? "-" : value;
    }
}
