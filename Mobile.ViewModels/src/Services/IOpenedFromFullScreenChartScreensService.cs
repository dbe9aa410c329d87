namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// The screens opened from the full-screen chart.
    /// </summary>
    public interface IOpenedFromFullScreenChartScreensService
    {
    }
}
