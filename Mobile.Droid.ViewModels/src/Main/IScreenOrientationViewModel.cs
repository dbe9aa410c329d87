using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main
{
    /// <summary>
    /// The orientation the main page asks the activity for.
    /// </summary>
    public interface IScreenOrientationViewModel : INotifyPropertyChanged
    {
        ScreenOrientation.ScreenOrientation ScreenOrientation { get; }
    }
}
