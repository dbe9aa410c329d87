using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main
{
    /// <summary>
    /// Whether the toolbar shows the main menu (drawer) button; otherwise it shows a back arrow.
    /// </summary>
    public interface IDrawerViewModel : INotifyPropertyChanged
    {
        bool ShowMainMenu { get; }
    }
}
