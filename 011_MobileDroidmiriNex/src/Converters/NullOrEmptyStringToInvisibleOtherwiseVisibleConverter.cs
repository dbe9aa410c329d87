/*
 * Hides a view with Invisible when the bound string is null or empty, and shows it otherwise.
 * Unlike the Gone variant, the hidden view keeps its layout space, so neighbouring views do not
 * shift when the text appears.
 */
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class NullOrEmptyStringToInvisibleOtherwiseVisibleConverter : ValueConverter<string, ViewStates>
    {
        public static readonly NullOrEmptyStringToInvisibleOtherwiseVisibleConverter Instance =
            new NullOrEmptyStringToInvisibleOtherwiseVisibleConverter();

        NullOrEmptyStringToInvisibleOtherwiseVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(string value, object parameter)
        {
            return value.IsNullOrEmpty() ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
