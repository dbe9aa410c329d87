using System.ComponentModel;
namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// The tutorial shown over the main screen.
    /// </summary>
    public interface ITutorialViewModel : INotifyPropertyChanged
    {
        bool ShowTutorial { get; }

        /// <summary>Whether the tutorial layer takes the screen's touches (else they reach the screen).</summary>
        bool HandleEvents { get; }

        /// <summary>Whether the tutorial leaves room for the balance strip.</summary>
        bool ShowBalanceLine { get; }
    }
}
