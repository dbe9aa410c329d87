using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.ActionMenu
{
    /// <summary>An entry of an action menu button's popup: caption, optional subtitle, and what it does.</summary>
    public interface IActionMenuItemViewModel : IViewModel
    {
        string Caption { get; }
        string Subtitle { get; }
        IMobileCommand Command { get; }
    }
}
