/*
 * Describes a line's colour, pixel width and dash pattern, and turns that description into a
 * stroke Paint taken from the shared paint cache.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public static class LineParametersExtensions
	{
		public static Paint CreateLinePaint(this LineParameters lineParameters, bool needAntiAlias = false)
		{
			return PaintCache.Instance.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, needAntiAlias, false);
		}
	}
	
	public struct LineParameters
	{
		public LineParameters(Color color, float widthInPixels, float dash = 0)
		{
			Color = color;
			WidthInPixels = widthInPixels;
			// A dash of 0 means a solid line; any other value, for example 4, becomes
			// LineType.Dash(4).
			LineType = dash == 0 ? LineType.Solid() : LineType.Dash(dash);
		}

		public static LineParameters CreateDotDash(Color color, float width)
		{
			// Uses an object initializer so LineType can be DashAndDot, which the constructor
			// cannot produce.
			return new LineParameters
			{
				Color = color,
				WidthInPixels = width,
				LineType = LineType.DashAndDot()
			};
		}

		public Color Color { get; set; }

		public float WidthInPixels { get; private set; }

		public LineType LineType { get; private set; }
	}
}
