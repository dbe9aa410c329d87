using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// The main menu (drawer) of the main page.
    /// </summary>
    public interface IDroidMenuViewModel : INotifyPropertyChanged
    {
        /// <summary>Whether the drawer is open; the drawer writes it back when the user opens or closes it.</summary>
        bool IsOpened { get; set; }
    }
}
