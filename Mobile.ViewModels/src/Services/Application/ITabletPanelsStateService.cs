namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// The state of the side panels of the tablet layout.
    /// </summary>
    public interface ITabletPanelsStateService
    {
    }
}
