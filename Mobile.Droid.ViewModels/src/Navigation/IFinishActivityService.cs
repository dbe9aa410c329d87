namespace Mobile.Droid.ViewModels.Navigation
{
    /// <summary>
    /// Closes the app's last (main) activity.
    /// </summary>
    public interface IFinishActivityService
    {
        void FinishLastActivity();
    }
}
