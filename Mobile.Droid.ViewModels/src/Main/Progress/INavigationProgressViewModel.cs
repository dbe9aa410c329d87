using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    /// <summary>
    /// True while a navigation is under way: from the start of its fragment transaction until the
    /// new page is shown.
    /// </summary>
    public interface INavigationProgressViewModel : INotifyPropertyChanged
    {
        bool IsInProgress { get; }
    }
}
