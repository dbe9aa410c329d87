namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Maps prices to vertical pixels of a chart panel and back.
    /// </summary>
    public interface IYTransformation
    {
        /// <summary>The price at the panel's top edge.</summary>
        double TopPrice { get; }

        double PixelsPerPrice { get; }

        double GetPixelByPrice(double price);

        double GetPriceByPixel(double pixel);
    }
}
