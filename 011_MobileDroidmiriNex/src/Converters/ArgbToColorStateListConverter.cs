/*
 * Wraps the Android colour made from an Argb in a ColorStateList that returns that one colour for
 * every view state.
 */
using Android.Content.Res;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public static class ArgbToColorStateListConverter
	{
		public static ColorStateList Convert(Argb argb)
		{
			return ColorStateList.ValueOf(argb.ToAndroidColor());
		}
	}
}
