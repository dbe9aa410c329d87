// Stand-in for Google's Material Components for Android: MaterialColors (theme colour attributes).
using Android.Content;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Color
{
	public static class MaterialColors
	{
		/// <summary>The colour the theme gives the attribute, or the default when the theme does not resolve it.</summary>
		public static int GetColor(Context context, int colorAttributeResId, int defaultValue)
		{
			var value = new TypedValue();
			return context.Theme.ResolveAttribute(colorAttributeResId, value, true) ? value.Data : defaultValue;
		}

		public static int GetColor(View view, int colorAttributeResId, int defaultValue) => GetColor(view.Context, colorAttributeResId, defaultValue);
	}
}
