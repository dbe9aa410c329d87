namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    /// <summary>
    /// Handles the system back button and the toolbar's back arrow (menuBackPressed).
    /// </summary>
    public interface IBackPressedUIThreadHandler
    {
        void OnBackPressed(bool menuBackPressed);
    }
}
