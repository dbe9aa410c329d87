using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Extensions.PriceRangeExtentions
{
    /// <summary>Vertical scroll and zoom of a panel's price range.</summary>
    public static class PriceRangeExtensions
    {
        /// <summary>A factor above 1 stretches prices (zoom in); the top price stays.</summary>
        public static IYTransformation Scale(this IYTransformation transformation, double scaleFactor) =>
            new YTransformation(transformation.TopPrice, transformation.PixelsPerPrice * scaleFactor);

        /// <summary>Dragging down (positive delta) brings higher prices into view.</summary>
        public static IYTransformation MoveByPixels(this IYTransformation transformation, double deltaY) =>
            new YTransformation(transformation.TopPrice + deltaY / transformation.PixelsPerPrice, transformation.PixelsPerPrice);

        public static void MoveByPrice(this IPanelContext panelContext, double priceDistance)
        {
            var transformation = panelContext.YTransformation;
            panelContext.YTransformation = new YTransformation(transformation.TopPrice + priceDistance, transformation.PixelsPerPrice);
        }
    }
}
