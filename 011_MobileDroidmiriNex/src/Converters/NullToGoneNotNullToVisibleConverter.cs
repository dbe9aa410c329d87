/*
 * Collapses a view when the bound value is null and shows it otherwise. Converting back returns
 * UnsetValue for every visibility, so nothing is written to the source.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using Android.Views;
    using Core.Binding.Converters;

    public sealed class NullToGoneNotNullToVisibleConverter : ValueConverter<object, ViewStates>
    {
        public static readonly NullToGoneNotNullToVisibleConverter Instance = new();

        private NullToGoneNotNullToVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(object? value, object? parameter)
        {
            bool isNull = value is null;

            return isNull
                ? ViewStates.Gone
                : ViewStates.Visible;
        }

        protected override object? TypedConvertBack(ViewStates value, object? parameter)
        {
            return BindingConstant.UnsetValue;
        }
    }
}
