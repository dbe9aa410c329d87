/*
 * Shows the scroll-to-default control unless the kind is Top, which removes it from layout with
 * Gone; every other kind gives Visible.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ScrollToDefaultPositionKindToVisibilityConverter : ValueConverter<ScrollToDefaultPositionKind, ViewStates>
	{
		public static readonly ScrollToDefaultPositionKindToVisibilityConverter Instance
			= new ScrollToDefaultPositionKindToVisibilityConverter();

		private ScrollToDefaultPositionKindToVisibilityConverter()
		{
		}

		/// <summary>
		/// The parameter c is ignored.
		/// </summary>
		protected override ViewStates TypedConvert(ScrollToDefaultPositionKind value, object c)
		{
			return value == ScrollToDefaultPositionKind.Top ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
