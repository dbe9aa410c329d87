/*
 * Shows a view only when the bound value equals the converter parameter, and collapses it
 * otherwise.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using Android.Views;
    using Core.Binding.Converters;

    public sealed class EqualToVisibleNotEqualToGoneConverter : ValueConverter<object, ViewStates>
    {
        public static readonly EqualToVisibleNotEqualToGoneConverter Instance = new();

        private EqualToVisibleNotEqualToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(object? value, object? parameter)
        {
            // object.Equals treats two nulls as equal and compares boxed values by type and value.
            // A boxed int 3 matches another int 3, but not a long 3.
            return Equals(value, parameter)
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
