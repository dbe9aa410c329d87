using System.Collections;
using System.ComponentModel;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.Droid.ViewModels.Menu
{
    /// <summary>
    /// The main menu (drawer) of the main page.
    /// </summary>
    public interface IDroidMenuViewModel : INotifyPropertyChanged
    {
        /// <summary>Whether the drawer is open; the drawer writes it back when the user opens or closes it.</summary>
        bool IsOpened { get; set; }

        /// <summary>The menu's rows (items, settings items, separators).</summary>
        IEnumerable MenuItems { get; }

        /// <summary>The menu's head; null while nobody is signed in.</summary>
        INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        IBalanceLineViewModel BalanceLineViewModel { get; }
    }
}
