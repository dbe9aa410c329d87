/*
 * A single shared source of chart measurements in Diu. The two axis sizes are read from resources
 * on first access, converted with ToDiu and cached, while the anchor and dash values are fixed
 * constants.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public sealed class DroidChartDimensions : IChartDimensions
	{
		private float? _xAxisHeightInDiu;
		private float? _yAxisHeightInDiu;

		public static readonly DroidChartDimensions Instance = new DroidChartDimensions();

		private DroidChartDimensions()
		{
		}

		public float XAxisHeightInDiu
		{
			get
			{
				if (!_xAxisHeightInDiu.HasValue)
				{
					var value = GetDimensionFromResourceInDiu(Resource.Dimension.chart_view_x_axis_height);
					_xAxisHeightInDiu = value;
					return value;
				}

				return _xAxisHeightInDiu.Value;
			}
		}

		public float YAxisWidthInDiu
		{
			get
			{
				if (!_yAxisHeightInDiu.HasValue)
				{
					var value = GetDimensionFromResourceInDiu(Resource.Dimension.chart_view_y_axis_width);
					// The width is cached in _yAxisHeightInDiu, and after the first read the
					// resource is not read again.
					_yAxisHeightInDiu = value;
					return value;
				}

				return _yAxisHeightInDiu.Value;
			}
		}

		public float AnchorVerticalPaddingInDiu => 3;
		public float AnchorHorizontalPaddingInDiu => 2;
		public float AnchorCornerRadiusInDiu => 5;
		public float AnchorTopOffsetInDiu => 1;
		public float AnchorLeftOffsetInDiu => 4;
		public float AnchorTextSize => 10;
		public int DashSizeCorrection => 4;

		private static float GetDimensionFromResourceInDiu(int resourceId)
		{
			// If Resources is null the dimension falls back to 0f before conversion, and that
			// result is cached like any other.
			return (ApplicationContext.Instance.Resources?.GetDimension(resourceId) ?? 0f).ToDiu().ToFloat();
		}
	}
}
