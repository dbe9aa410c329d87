using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// An optional int (a bound of a numeric control) shown as a decimal; an unset one shows as 0.
    /// </summary>
    public sealed class NullableIntToDecimalConverter : ValueConverter<int?, decimal>
    {
        public static readonly NullableIntToDecimalConverter Instance = new NullableIntToDecimalConverter();

        private NullableIntToDecimalConverter()
        {
        }

        protected override decimal TypedConvert(int? value, object parameter) => value ?? 0;

        protected override int? TypedConvertBack(decimal value, object parameter) => (int)value;
    }
}
