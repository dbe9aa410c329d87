/*
 * Shows a view only when the bound value equals the binding parameter under object.Equals. Two
 * nulls count as equal, but boxed 1 (int) and 1L (long) do not, and a mismatch gives Invisible,
 * which keeps the view's layout space.
 */
using System;
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class EqualToVisibleNotEqualToInvisibleConverter : ValueConverter<object, ViewStates>
	{
		public static readonly EqualToVisibleNotEqualToInvisibleConverter Instance = new EqualToVisibleNotEqualToInvisibleConverter();

		private EqualToVisibleNotEqualToInvisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(object value, object parameter)
		{
			return object.Equals(value, parameter) ? ViewStates.Visible : ViewStates.Invisible;
		}
	}
}
