namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A fragment that shows a view model.
    /// </summary>
    public interface IFragmentWithDataContext
    {
        object DataContext { get; }
    }
}
