namespace Mobile.Droid.ViewModels.Main
{
    /// <summary>
    /// Whether the main menu (drawer) is open.
    /// </summary>
    public interface IMainMenuVisibilityService
    {
        bool IsOpened { get; set; }
    }
}
