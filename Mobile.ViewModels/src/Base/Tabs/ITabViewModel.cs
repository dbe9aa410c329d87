namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// A view model shown as a tab (a fragment in the main activity's back stack).
    /// </summary>
    public interface ITabViewModel
    {
    }
}
