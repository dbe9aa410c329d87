namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// For layouts without tablet panels (the phone app): there is no panel state to keep.
    /// </summary>
    public class DefaultTabletPanelsStateService : ITabletPanelsStateService
    {
    }
}
