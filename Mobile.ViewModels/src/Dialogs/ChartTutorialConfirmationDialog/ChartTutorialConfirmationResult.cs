namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
    /// <summary>The chart tutorial offer's answer (the dialog's three commands).</summary>
    public enum ChartTutorialConfirmationResult
    {
        Start,
        NoThanks,
        Later
    }
}
