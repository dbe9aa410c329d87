/*
 * Hides a view (Gone) when the bound value equals the binding parameter by object.Equals, and
 * shows it otherwise; a null value with a null parameter counts as equal and hides it.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class EqualToGoneConverter : ValueConverter<object, ViewStates>
    {
        public static readonly EqualToGoneConverter Instance = new EqualToGoneConverter();

        EqualToGoneConverter()
        {
        }
        
        protected override ViewStates TypedConvert(object value, object parameter)
        {
            return object.Equals(value, parameter) ? ViewStates.Gone :  ViewStates.Visible;
        }
    }
}
