using System.Collections.Generic;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// A toolbar item that opens a menu of further items.
    /// </summary>
    public interface IToolbarMenuViewModel : IToolbarItemViewModel
    {
        IEnumerable<IToolbarItemViewModel> MenuItems { get; }
    }
}
