/*
 * Helpers that derive disabled-button colors from one fixed material color, applying
 * AddTransparency with 12 for the background and 38 for the text.
 */
using Android.Graphics;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public static class ButtonColor
	{
		private const int MaterialEmphasisDisabledBackground = 12;

		private const int MaterialEmphasisDisabled = 38;

		public static Color GetDisabledButtonBackgroundColor(this View view)
		{
			return view.GetMaterialColor(2130903315).AddTransparency(MaterialEmphasisDisabledBackground);
		}

		/// <summary>
		/// Unlike the method above, this is not an extension method, so the view is passed as an
		/// ordinary argument.
		/// </summary>
		public static Color GetDisabledButtonTextBackgroundColor(View view)
		{
			return view.GetMaterialColor(2130903315).AddTransparency(MaterialEmphasisDisabled);
		}
	}
}
