namespace Mobile.ViewModels.Dialogs.ProjectRejectedDialog
{
    /// <summary>
    /// Tells the user that the profile was rejected.
    /// </summary>
    public interface IProfileRejectedDialogService
    {
    }
}
