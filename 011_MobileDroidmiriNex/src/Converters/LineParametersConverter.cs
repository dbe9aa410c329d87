/*
 * Converts a chart line description into the view layer's LineParameters. The Argb becomes an
 * Android colour, WidthInDiu goes through ToPixels to a float pixel width, and the dash value is
 * scaled.
 */
using Core.Binding.Converters;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class LineParametersConverter : ValueConverter<LineParameters, Views.Chart.Drawings.LineParameters>
	{
		public static readonly LineParametersConverter Instance = new LineParametersConverter();

		/// <summary>
		/// Dash values are multiplied by this, so a Dash of 3 becomes 12 in the drawing parameters.
		/// </summary>
		private const int DashSizeCorrection = 4;

		private LineParametersConverter()
		{
		}

		protected override Views.Chart.Drawings.LineParameters TypedConvert(LineParameters value, object parameter)
		{
			return Convert(value);
		}

		/// <summary>
		/// This is an instance method, so callers outside a binding use Instance.Convert.
		/// </summary>
		public Views.Chart.Drawings.LineParameters Convert(LineParameters value)
		{
			var widthInPixels = value.WidthInDiu.ToPixels().ToFloat();

			return new Views.Chart.Drawings.LineParameters(
				color: value.Argb.ToAndroidColor(),
				widthInPixels: widthInPixels,
				dash: value.Dash * DashSizeCorrection
			);
		}
	}
}
