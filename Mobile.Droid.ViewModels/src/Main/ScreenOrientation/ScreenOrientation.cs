namespace Mobile.Droid.ViewModels.Main.ScreenOrientation
{
    /// <summary>
    /// The orientations the main page asks the activity for.
    /// </summary>
    public enum ScreenOrientation
    {
        Unspecified,
        SensorPortrait
    }
}
