namespace Mobile.ViewModels.Apps.Menu.Items
{
    /// <summary>
    /// A divider between groups of the main menu's rows.
    /// </summary>
    public sealed class MenuSeparatorViewModel
    {
    }
}
