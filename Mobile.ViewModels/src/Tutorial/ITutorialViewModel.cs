namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// The tutorial shown over the main screen.
    /// </summary>
    public interface ITutorialViewModel
    {
        bool ShowTutorial { get; }
    }
}
