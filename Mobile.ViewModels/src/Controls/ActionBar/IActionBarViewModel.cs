using System.ComponentModel;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.SymbolSelector;
namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The main screen's action bar.
    /// </summary>
    public interface IActionBarViewModel : INotifyPropertyChanged
    {
        ActionBarState State { get; }

        TitleViewType TitleViewType { get; }

        string PlainTitle { get; }

        /// <summary>The accounts to switch between when the title is the trading accounts list, else null.</summary>
        ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

        /// <summary>The symbols to switch between when the title is the symbol selector, else null.</summary>
        SymbolSelectorViewModel SymbolSelectorViewModel { get; }

        ITopRightButtonsViewModel TopRightButtonsViewModel { get; }
    }
}
