/*
 * Collapses a view to Gone, not Invisible, when the bound string is null, empty or only whitespace
 * such as "  ", and shows it otherwise, through a shared instance.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class StringEmptyToInvisibleConverter : ValueConverter<string, ViewStates>
    {
        public static readonly StringEmptyToInvisibleConverter Instance = new StringEmptyToInvisibleConverter();

        StringEmptyToInvisibleConverter()
        {
        }
        
        protected override ViewStates TypedConvert(string value, object parameter)
        {
            return string.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
