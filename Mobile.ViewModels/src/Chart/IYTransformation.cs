namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Maps prices to vertical pixels of a chart panel and back.
    /// </summary>
    public interface IYTransformation
    {
        double GetPixelByPrice(double price);

        double GetPriceByPixel(double pixel);
    }
}
