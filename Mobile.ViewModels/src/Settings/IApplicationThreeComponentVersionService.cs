namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// The application's version in three components (major.minor.build).
    /// </summary>
    public interface IApplicationThreeComponentVersionService
    {
    }
}
