using System.ComponentModel;
namespace Mobile.ViewModels.Controls.Progress
{
    /// <summary>
    /// The full-screen busy indicator: a shade over the screen and the loader on it.
    /// </summary>
    public interface IFullScreenProgressViewModel : INotifyPropertyChanged
    {
        bool IsShadeVisible { get; }

        bool IsLoaderVisible { get; }
    }
}
