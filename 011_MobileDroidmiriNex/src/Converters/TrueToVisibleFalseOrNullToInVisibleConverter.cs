/*
 * Shows a view only for an explicit true; false and null both collapse it to Gone, leaving no
 * layout space.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueToVisibleFalseOrNullToInVisibleConverter : ValueConverter<bool?, ViewStates>
    {
        public static readonly TrueToVisibleFalseOrNullToInVisibleConverter Instance =
            new TrueToVisibleFalseOrNullToInVisibleConverter();

        TrueToVisibleFalseOrNullToInVisibleConverter()
        {
        }
        
        protected override ViewStates TypedConvert(bool? value, object parameter)
        {
            // The null test is needed because the lifted comparison value == false is false for
            // null, which would otherwise let null reach Visible.
            if(value == null || value == false)
            {
                return ViewStates.Gone;
            }
                
            return ViewStates.Visible;
        }
    }
}
