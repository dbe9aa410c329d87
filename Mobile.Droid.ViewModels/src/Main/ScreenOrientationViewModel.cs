using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main
{
    /// <summary>
    /// Nothing in the app asks for another orientation yet, so the activity is left to the default
    /// (Unspecified: the system and the user decide).
    /// </summary>
    public class ScreenOrientationViewModel : IScreenOrientationViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ScreenOrientation.ScreenOrientation ScreenOrientation => Main.ScreenOrientation.ScreenOrientation.Unspecified;
    }
}
