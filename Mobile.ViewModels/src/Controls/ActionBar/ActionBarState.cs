using System;

namespace Mobile.ViewModels.Controls.ActionBar
{
    [Flags]
    public enum ActionBarState
    {
        None = 0,
        Visible = 1,
        /// <summary>The bar scrolls away with the content.</summary>
        Scrollable = 2
    }
}
