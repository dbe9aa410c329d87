/*
 * Reads the grid index spacing dimension from resources in pixels and passes it to the
 * spacing-based GetIndexDistanceForVerticalGridLines overload.
 */
using Android.Content.Res;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ZoomParametersExtensions
    {
        public static int GetIndexDistanceForVerticalGridLines(
            this IZoomParameters zoomParameters,
            Resources resources)
        {
            var indexSpacing = resources.GetDimension(Resource.Dimension.unit_grid_index_spacing);

            return zoomParameters.GetIndexDistanceForVerticalGridLines(indexSpacing);
        }
    }
}
