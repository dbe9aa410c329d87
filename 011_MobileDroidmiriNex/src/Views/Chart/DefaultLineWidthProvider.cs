/*
 * Reads the default control line weight dimension from app resources, in pixels, on every call.
 */
using Mobile.Droid.miriNex.Infrastructure;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public static class DefaultLineWidthProvider
	{
		public static float GetDefaultLineWidthInPixels()
		{
			return ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.default_controls_line_weight);
		}
	}
}
