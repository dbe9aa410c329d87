using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// The tutorial's offer to start: start it now or not now.
    /// </summary>
    public interface IStartStepViewModel : INotifyPropertyChanged
    {
        string Text { get; }
        string LottieFileName { get; }
        IMobileCommand StartCommand { get; }
        IMobileCommand NotNowCommand { get; }
    }
}
