using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>The icon buttons at the right of the action bar (the current page's toolbar items), on the UI thread.</summary>
    public interface ITopRightButtonsViewModel : INotifyPropertyChanged
    {
        IEnumerable TabToolbarItemViewModelUIThreadCollection { get; }
    }
}
