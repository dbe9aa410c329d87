using System.Collections.Generic;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// A page that puts its selected tab's buttons on the main screen while it is the top page: the icon buttons
    /// at the right of the action bar and the floating action button (null: none). They are asked again when the
    /// page selects another tab.
    /// </summary>
    public interface IMainScreenButtonsProvider
    {
        IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        ActionButtonDescription ActionButton { get; }
    }
}
