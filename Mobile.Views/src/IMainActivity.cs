namespace Mobile.Views
{
    /// <summary>
    /// The app's main (single) activity, the host of every page.
    /// </summary>
    public interface IMainActivity
    {
    }
}
