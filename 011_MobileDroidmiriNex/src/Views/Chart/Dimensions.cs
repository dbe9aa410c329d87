/*
 * Supplies chart spacing from app resources to the view model layer. Each property re-reads its
 * dimension on every access and returns pixels as a double.
 */
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public class Dimensions : IDimensions
	{
		private readonly Android.Content.Res.Resources _resources;

		public Dimensions()
		{
			_resources = ApplicationContext.Instance.Resources;
		}

		public double IndicatorPanelVerticalPadding => _resources.GetDimension(Resource.Dimension.chart_indicator_vertical_padding);
		public double VerticalGridStep => _resources.GetDimension(Resource.Dimension.chart_level_line_vertical_space);
	}
}
