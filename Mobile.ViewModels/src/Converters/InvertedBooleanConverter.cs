using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// True for false and false for true, both ways.
    /// </summary>
    public sealed class InvertedBooleanConverter : ValueConverter<bool, bool>
    {
        public static readonly InvertedBooleanConverter Instance = new InvertedBooleanConverter();

        private InvertedBooleanConverter()
        {
        }

        protected override bool TypedConvert(bool value, object parameter) => !value;

        protected override bool TypedConvertBack(bool value, object parameter) => !value;
    }
}
