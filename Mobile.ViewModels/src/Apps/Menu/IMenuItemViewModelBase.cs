using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// A row of the main menu: its title, icons, and the command a tap runs.
    /// </summary>
    public interface IMenuItemViewModelBase : INotifyPropertyChanged
    {
        string Title { get; }
        MenuIconType? MenuIconType { get; }
        MenuAdditionalIconType? MenuAdditionalIconType { get; }
        /// <summary>The action undoes something (e.g. signing out): the title is shown in the warning colour.</summary>
        bool IsDangerousAction { get; }
        /// <summary>The item needs the user's attention (a badge).</summary>
        bool HasAccent { get; }
        IMobileCommand Command { get; }
    }
}
