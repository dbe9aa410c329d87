namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// The fragment on top of the main screen (read on the UI thread).
    /// </summary>
    public interface ITopFragmentUIThreadService
    {
        IFragmentWithDataContext TopFragment { get; }
    }
}
