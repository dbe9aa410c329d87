/*
 * Shows the view only while the string is null or empty: null and "" give Visible, and any text,
 * even " ", gives Gone.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullOrEmptyStringToVisibleOtherwiseGoneConverter : ValueConverter<string, ViewStates>
	{
		public static readonly NullOrEmptyStringToVisibleOtherwiseGoneConverter Instance = new NullOrEmptyStringToVisibleOtherwiseGoneConverter();

		private NullOrEmptyStringToVisibleOtherwiseGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(string value, object parameter)
		{
			return string.IsNullOrEmpty(value) ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
