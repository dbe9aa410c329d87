/*
 * Draws a grid and two accent-coloured dots for the lowest and highest points behind the ROI curve
 * drawn by the base class. Callers push line positions, extremum coordinates and a canvas context
 * through the setters, and each setter stores its value and requests a redraw. The curve's
 * vertical scaling comes from that context, not from the ROI values.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
	[Register("mirinex.ExtendedRoiChartCanvasView")]
	public class ExtendedRoiChartCanvasView : RoiChartCanvasView
	{
		private const double ExtremumRadius = 2.5;

		private ICanvasContext _canvasContext;
		private PointF _maximumExtremum;
		private PointF _minimumExtremum;
		/// <summary>
		/// Line positions are pixel offsets. They start empty, so no grid appears until both sets
		/// are non-empty. They must not be set to null, because Predraw reads Count.
		/// </summary>
		private ICollection<float> _horizontalLines = Array.Empty<float>();
		private ICollection<float> _verticalLines = Array.Empty<float>();

		public ExtendedRoiChartCanvasView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		/// <summary>
		/// This stays null until SetCanvasContext is called, and until then the base OnDraw skips
		/// the curve.
		/// </summary>
		protected override IYTransformation YTransformation => _canvasContext?.YTransformation;

		public void SetVerticalLines(ICollection<float> verticalLines)
		{
			_verticalLines = verticalLines;
			Invalidate();
		}

		public void SetHorizontalLines(ICollection<float> horizontalLines)
		{
			_horizontalLines = horizontalLines;
			Invalidate();
		}

		protected override void Predraw(Canvas canvas)
		{
			base.Predraw(canvas);

			if (_verticalLines.Count > 0 && _horizontalLines.Count > 0)
			{
				DrawGrid(canvas);
			}

			DrawExtremumLabels(canvas);
		}

		private void DrawExtremumLabels(Canvas canvas)
		{
			// Both dots wait until both extremums have been set at least once.
			if (_minimumExtremum is null || _maximumExtremum is null)
			{
				return;
			}

			var extremumColor = this.GetMaterialColor(Resource.Attribute.colorAccentDark);
			var paint = PaintCache.Instance.GetImmutableFillPaint(extremumColor);
			canvas.DrawCircle(_minimumExtremum.X, _minimumExtremum.Y, ExtremumRadius.ToPixels().ToFloat(), paint);
			canvas.DrawCircle(_maximumExtremum.X, _maximumExtremum.Y, ExtremumRadius.ToPixels().ToFloat(), paint);
		}

		private void DrawGrid(Canvas canvas)
		{
			var color = this.GetMaterialColor(Resource.Attribute.colorOnSurface);
			var paint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(color);

			foreach (var horizontalLine in _horizontalLines)
			{
				canvas.DrawLine(0, horizontalLine, Width, horizontalLine, paint);
			}

			// Vertical lines start at the first horizontal line, not at the top. With horizontal
			// lines at 40, 80 and 120 they run from y 40 to the bottom edge. First cannot throw
			// here, since DrawGrid is only reached when both sets are non-empty.
			var startHeight = _horizontalLines.First();
			foreach (var verticalLine in _verticalLines)
			{
				canvas.DrawLine(verticalLine, startHeight, verticalLine, Height, paint);
			}
		}

		public void SetCanvasContext(ICanvasContext canvasContext)
		{
			_canvasContext = canvasContext;
			Invalidate();
		}

		/// <summary>
		/// The coordinates are used directly as canvas pixels, only narrowed to float.
		/// </summary>
		public void SetMinimumExtremum(double x, double y)
		{
			_minimumExtremum = new PointF((float)x, (float)y);
			Invalidate();
		}

		public void SetMaximumExtremum(double x, double y)
		{
			_maximumExtremum = new PointF((float)x, (float)y);
			Invalidate();
		}
	}
}
