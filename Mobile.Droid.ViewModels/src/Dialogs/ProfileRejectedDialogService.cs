using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;

namespace Mobile.Droid.ViewModels.Dialogs
{
    /// <summary>
    /// Tells the user that the profile was rejected.
    /// </summary>
    public class ProfileRejectedDialogService : IProfileRejectedDialogService
    {
    }
}
