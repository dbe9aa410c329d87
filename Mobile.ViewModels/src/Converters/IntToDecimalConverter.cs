using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// An int shown in a decimal control; the control's value goes back without its fraction.
    /// </summary>
    public sealed class IntToDecimalConverter : ValueConverter<int, decimal>
    {
        public static readonly IntToDecimalConverter Instance = new IntToDecimalConverter();

        private IntToDecimalConverter()
        {
        }

        protected override decimal TypedConvert(int value, object parameter) => value;

        protected override int TypedConvertBack(decimal value, object parameter) => (int)value;
    }
}
