namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// A view that shows localized text: told on the UI thread when the app's culture changed.
    /// </summary>
    public interface ICurrentCultureChangedUIThreadListener
    {
        void OnCurrentCultureChangedInUIThread();
    }
}
