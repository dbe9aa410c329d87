using System.ComponentModel;
using Common.Domain.Tutorial.StateMachine;
using Core.Binding.Core;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// One step of the tutorial over the main screen: its state (the step whose items are highlighted), text,
    /// button, progress and animation.
    /// </summary>
    public interface ITutorialStepViewModel : INotifyPropertyChanged
    {
        ITutorialState State { get; }
        string Text { get; }
        string ButtonName { get; }
        bool HasButton { get; }
        bool HasProgressBar { get; }
        int ProgressBarValue { get; }
        string LottieFileName { get; }
        IMobileCommand NextCommand { get; }
        /// <summary>Run on a touch anywhere on the tutorial layer; null lets touches on the highlighted items through.</summary>
        IMobileCommand ClickCommand { get; }
    }
}
