using System.ComponentModel;

namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// The view model of one tab of a tabbed page; the tab strip shows its title.
    /// </summary>
    public interface ITabViewModel : INotifyPropertyChanged
    {
        string Title { get; }
    }
}
