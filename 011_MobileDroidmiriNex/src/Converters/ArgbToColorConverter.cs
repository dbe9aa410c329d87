/*
 * Binding converter that turns an Argb value into an Android Color by delegating to the
 * ToAndroidColor extension. Every binding shares the single Instance, so the class keeps no state.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Core.Framework.Extension.System;
using Color = Android.Graphics.Color;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ArgbToColorConverter : ValueConverter<Argb, Color>
	{
		public static readonly ArgbToColorConverter Instance = new ArgbToColorConverter();

		private ArgbToColorConverter()
		{
		}

		protected override Color TypedConvert(Argb argb, object parameter)
		{
			return argb.ToAndroidColor();
		}
	}
}
