/*
 * Shows a view only for an explicit false; true and null both collapse it to Gone, not Invisible,
 * through a shared instance.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrueOrNullToInVisibleFalseToVisibleConverter : ValueConverter<bool?, ViewStates>
    {
        public static readonly TrueOrNullToInVisibleFalseToVisibleConverter Instance = new TrueOrNullToInVisibleFalseToVisibleConverter();

        TrueOrNullToInVisibleFalseToVisibleConverter()
        {
        }
        
        protected override ViewStates TypedConvert(bool? value, object parameter)
        {
            // Traced: null gives Gone here, false gives Visible below, and true falls through to
            // Gone at the end.
            if (!value.HasValue)
            {
                return ViewStates.Gone;
            }
            
            if (value == false)
            {
                return ViewStates.Visible;
            }

            return ViewStates.Gone;
        }
    }
}
