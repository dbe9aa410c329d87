/*
 * Maps a flag to a view alpha: true gives a float read from app resources, and false gives 1,
 * which is fully opaque.
 */
using Android.App;
using Android.Util;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BoolToTwoThirdsTransparentConverter : ValueConverter<bool, float>
	{
		public static readonly BoolToTwoThirdsTransparentConverter Instance = new BoolToTwoThirdsTransparentConverter();

		private readonly float _twoThirdsTransparentAlpha;

		private BoolToTwoThirdsTransparentConverter()
		{
			var typedValue = new TypedValue();
			// This runs once, when Instance is created, so the value stays fixed for the app's
			// life; passing true resolves resource references.
			Application.Context.Resources?.GetValue(2131099762, typedValue, true);
			_twoThirdsTransparentAlpha = typedValue.Float;
		}

		protected override float TypedConvert(bool value, object parameter)
		{
			return value ? _twoThirdsTransparentAlpha : 1f;
		}
	}
}
