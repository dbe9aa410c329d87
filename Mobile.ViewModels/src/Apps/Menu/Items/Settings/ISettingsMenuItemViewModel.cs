using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.Settings
{
    /// <summary>
    /// A settings row of the main menu; CultureName names the language whose flag the row shows (none when null).
    /// </summary>
    public interface ISettingsMenuItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }
        MenuIconType? MenuIconType { get; }
        string CultureName { get; }
        IMobileCommand Command { get; }
    }
}
