using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;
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

        public DroidMenuViewModel(IBalanceLineViewModel balanceLineViewModel)
        {
            BalanceLineViewModel = balanceLineViewModel;
        }

        // The menu's items come from the apps and settings the signed-in account offers; none are listed yet.
        public IEnumerable MenuItems { get; } = new ObservableCollection<object>();

        public INavigationHeaderViewModel NavigationHeaderViewModel => null;

        public IBalanceLineViewModel BalanceLineViewModel { get; }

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
