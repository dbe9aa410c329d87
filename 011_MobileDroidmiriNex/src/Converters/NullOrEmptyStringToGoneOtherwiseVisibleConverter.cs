/*
 * Collapses a view to Gone, so it takes no layout space, when the bound string is null or empty,
 * and shows it otherwise. A whitespace-only string such as " " counts as content and stays
 * visible.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class NullOrEmptyStringToGoneOtherwiseVisibleConverter : ValueConverter<string, ViewStates>
    {
        public static readonly NullOrEmptyStringToGoneOtherwiseVisibleConverter Instance = 
            new NullOrEmptyStringToGoneOtherwiseVisibleConverter();

        NullOrEmptyStringToGoneOtherwiseVisibleConverter()
        {
        }
        
        protected override ViewStates TypedConvert(string value, object parameter)
        {
            return string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
