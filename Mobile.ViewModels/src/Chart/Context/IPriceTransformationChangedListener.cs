namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Told when a panel's price-to-pixel mapping changes (scroll, zoom, auto scale).
    /// </summary>
    public interface IPriceTransformationChangedListener
    {
        void OnYTransformationChanged();
    }
}
