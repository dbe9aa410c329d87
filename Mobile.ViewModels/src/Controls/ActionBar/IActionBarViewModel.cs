using System.ComponentModel;
namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The main screen's action bar.
    /// </summary>
    public interface IActionBarViewModel : INotifyPropertyChanged
    {
        ActionBarState State { get; }
    }
}
