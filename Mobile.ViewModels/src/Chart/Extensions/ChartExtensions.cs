using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Extensions
{
    /// <summary>Small rules the chart's gesture controllers and grid views share.</summary>
    public static class ChartExtensions
    {
        /// <summary>Scrolling and zooming are allowed only while no tool (crosshair, drawing, level drag) holds the touch.</summary>
        public static bool IsInteractionAllowed(this ChartMode mode) => mode == ChartMode.Normal;

        /// <summary>Vertical grid lines stand at every indexDistance-th bar.</summary>
        public static bool IsGridIndex(this int index, int indexDistance) => indexDistance > 0 && index % indexDistance == 0;

        /// <summary>
        /// How many bars lie between two vertical grid lines so they stand at least indexSpacing pixels
        /// apart: a power of two, so the lines keep their bars while zooming.
        /// </summary>
        public static int GetIndexDistanceForVerticalGridLines(this IZoomParameters zoomParameters, double indexSpacing)
        {
            var distance = 1;
            while (distance * zoomParameters.BarSpacing < indexSpacing && distance < 1 << 20)
                distance *= 2;
            return distance;
        }

        /// <summary>Moves the panel's chart by pixels; positive moves the content right (earlier bars).</summary>
        public static void MoveByXPixels(this IPanelViewModel panelViewModel, double pixels)
        {
            var chartContext = panelViewModel.ChartContext;
            panelViewModel.ChangePosition(chartContext.ViewPort.XCoordinate.MoveByPixels(pixels, chartContext.ZoomParameters));
        }

        /// <summary>The price mapping dragged by pixels: a price drawn at y is drawn at y + deltaY afterwards.</summary>
        public static IYTransformation MoveByPixels(this IYTransformation transformation, double deltaY) =>
            new YTransformation(transformation.TopPrice + deltaY / transformation.PixelsPerPrice, transformation.PixelsPerPrice);
    }
}
