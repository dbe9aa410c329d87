using System.ComponentModel;
using Mobile.ViewModels.Tutorial.StepViewModels;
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

        /// <summary>The step shown now, else null.</summary>
        ITutorialStepViewModel TutorialStepViewModel { get; }

        /// <summary>The offer to start the tutorial while it is shown, else null.</summary>
        IStartStepViewModel StartStepViewModel { get; }
    }
}
