namespace Mobile.ViewModels.Dialogs
{
    /// <summary>A row of a check-boxes dialog.</summary>
    public interface ICheckBoxItemViewModel
    {
        string Title { get; }

        bool IsChecked { get; set; }
    }
}
