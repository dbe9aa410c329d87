using System.Collections;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The head of the main menu: the signed-in CId, the linked accounts to switch between, and the
    /// commands to manage or open accounts.
    /// </summary>
    public interface INavigationHeaderViewModel : INotifyPropertyChanged
    {
        ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }
        ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }
        IMobileCommand TroubleshootingClickCommand { get; }
        IMobileCommand OpenAccountCommand { get; }
        IMobileCommand ShowManageAccountsCommand { get; }
    }

    /// <summary>The linked trading accounts (grouped by sharing status) and the one in use.</summary>
    public interface ILinkedAccountsSelectorViewModel : INotifyPropertyChanged
    {
        IEnumerable Accounts { get; }
        object CurrentAccount { get; set; }
    }

    /// <summary>The signed-in CId as the menu head shows it.</summary>
    public interface ICurrentCIdDetailsViewModel : INotifyPropertyChanged
    {
        string CTraderId { get; }
        string UserName { get; }
        string NavigationHeaderText { get; }
    }
}
