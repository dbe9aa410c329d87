namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// The bottom bar of app shortcuts.
    /// </summary>
    public interface IBottomMenuViewModel
    {
        bool IsVisible { get; }
    }
}
