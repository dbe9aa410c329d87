/*
 * Obsolete helpers that map a theme to fixed foreground colours.
 */
using Android.Graphics;
using Common.Domain.Application.Themes;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Notifications
{
	public static class ThemeExtensions
	{
		[System.Obsolete]
		public static Color ToFG_SecondaryColor(this Theme theme)
		{
			// Only Light has its own value; every other theme takes the default arm.
			return theme switch
			{
				Theme.Light => Color.ParseColor("#8A000000"),
				_ => Color.ParseColor("#99FFFFFF")
			};
		}

		[System.Obsolete]
		public static Color ToFG_PrimaryColor(this Theme theme)
		{
			return theme switch
			{
				Theme.Light => Color.ParseColor("#DE000000"),
				_ => Color.ParseColor("#DEFFFFFF")
			};
		}
	}
}
