/*
 * Draws a small line chart of a numeric series on a plain Android view. Setting Points recomputes
 * the series' min and max and redraws, and setting DirectionType picks a theme color attribute and
 * redraws. On draw, each value becomes a pixel point: x comes from its index across the width and
 * y from its value within the min-max range over the height. A gradient fill and then a stroke are
 * painted along those points.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Chart;

[Register("mirinex.SparkChartCanvasView")]
public class SparkChartCanvasView : View
{
	private SparkChartDirectionType _directionType;

	private Color _lineColor;

	/// <summary>
	/// Range of the current Points, cached so that drawing does not rescan the series; only the
	/// Points setter refreshes it.
	/// </summary>
	private MinMax _pointMinMax;

	private IReadOnlyList<double> _points;

	public IReadOnlyList<double> Points
	{
		get
		{
			return _points;
		}
		set
		{
			_points = value;
			// The range is recomputed before Invalidate so the next OnDraw scales against the new
			// values; a null series leaves the previous range in place.
			CalculateRoiMinMax();
			Invalidate();
		}
	}

	public SparkChartDirectionType DirectionType
	{
		get
		{
			return _directionType;
		}
		[UsedImplicitly]
		set
		{
			// An unchanged value skips the color lookup and the redraw.
			if (_directionType != value)
			{
				_directionType = value;
				UpdateLineColor();
				Invalidate();
			}
		}
	}

	public SparkChartCanvasView(Context context, IAttributeSet attrs)
		: base(context, attrs)
	{
		// Resolves the line color for the field's initial DirectionType, since the setter only
		// does so when the value changes.
		UpdateLineColor();
	}

	protected override void OnDraw(Canvas canvas)
	{
		base.OnDraw(canvas);
		// A null or empty series draws nothing beyond the base view.
		if (canvas != null && Points != null && Points.Count != 0)
		{
			PointF[] array = CreateCanvasPoints();
			// The fill uses the line color with added transparency and fades toward
			// transparentColor; the stroke is then drawn on top along the same points.
			Color colorWithTransparancy = _lineColor.AddTransparency(20);
			Color transparentColor = 17170445.ColorFromResourceId();
			canvas.DrawGradient(array, colorWithTransparancy, transparentColor);
			canvas.DrawStroke(array, _lineColor);
		}
	}

	private PointF[] CreateCanvasPoints()
	{
		IndexToPixelsTransformation indexToPixelsTransformation = new IndexToPixelsTransformation(base.Width, Points.Count);
		// Both mappings are built from the current Width and Height, so points are recomputed on
		// every draw and follow resizes.
		YTransformation yTransformation = YTransformationFactory.Create(_pointMinMax.Min, _pointMinMax.Max, base.Height, 2);
		PointF[] array = new PointF[Points.Count];
		for (int i = 0; i < array.Length; i++)
		{
			float x = indexToPixelsTransformation.GetPixelByIndex(i);
			// The value-to-pixel mapping returns a double, which is narrowed to float for the
			// canvas point.
			float y = (float)yTransformation.GetPixelByPrice(Points[i]);
			array[i] = new PointF(x, y);
		}
		return array;
	}

	private void CalculateRoiMinMax()
	{
		if (Points != null)
		{
			_pointMinMax = Points.GetMinMax();
		}
	}

	private void UpdateLineColor()
	{
		Color materialColor = this.GetMaterialColor(GetLineColorAttribute());
		_lineColor = materialColor;
	}

	private int GetLineColorAttribute()
	{
		// Maps each direction to a theme color attribute; any other enum value throws, which then
		// surfaces from the constructor or the DirectionType setter.
		return DirectionType switch
		{
			SparkChartDirectionType.None => 2130903317, 
			SparkChartDirectionType.Rise => 2130903322, 
			SparkChartDirectionType.Fall => 2130903301, 
			_ => throw new ArgumentOutOfRangeException($"Can not determine color for {DirectionType}"), 
		};
	}
}
