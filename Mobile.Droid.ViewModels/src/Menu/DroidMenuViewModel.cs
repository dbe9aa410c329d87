using System.ComponentModel;
using Mobile.Droid.ViewModels.Main;

namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// The main menu's view model; it holds the menu's open state for the drawer and the services
    /// that open or close the menu.
    /// </summary>
    public class DroidMenuViewModel : IDroidMenuViewModel, IMainMenuVisibilityService
    {
        private bool _isOpened;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsOpened
        {
            get => _isOpened;
            set
            {
                if (_isOpened == value)
                    return;
                _isOpened = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsOpened)));
            }
        }
    }
}
