namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The main screen's action bar.
    /// </summary>
    public interface IActionBarViewModel
    {
        ActionBarState State { get; }
    }
}
