/*
 * Maps a flag to Visible or Gone. The public Convert lets code set a view's visibility directly,
 * using the same rule the binding path applies through TypedConvert.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueToVisibleFalseToGoneConverter : ValueConverter<bool, ViewStates>
    {
        public static readonly TrueToVisibleFalseToGoneConverter Instance = new TrueToVisibleFalseToGoneConverter();

        TrueToVisibleFalseToGoneConverter()
        {
        }

        public ViewStates Convert(bool value)
        {
            return value ? ViewStates.Visible : ViewStates.Gone;
        }
        
        protected override ViewStates TypedConvert(bool value, object parameter)
        {
            return Convert(value);
        }
    }
}
