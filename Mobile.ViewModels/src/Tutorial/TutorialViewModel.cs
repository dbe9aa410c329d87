using Core.Container.Attributes;
using Mobile.Infrastructure.Tutorial;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// The tutorial layer is shown, and takes the touches, while the tutorial is available; it
    /// leaves room for the balance strip while the strip is shown. This build's ShowTutorial is false, so the
    /// availability stays false and the layer hidden.
    /// </summary>
    [Export(typeof(ITutorialViewModel))]
    public class TutorialViewModel : NotifyPropertyChangedBase, ITutorialViewModel
    {
        private readonly IUIThreadTutorialAvailabilityValueSource _availability;
        private readonly IBalanceLineViewModel _balanceLineViewModel;

        public TutorialViewModel(IUIThreadTutorialAvailabilityValueSource availability, IBalanceLineViewModel balanceLineViewModel)
        {
            _availability = availability;
            _balanceLineViewModel = balanceLineViewModel;
            _availability.Invalidated += () =>
            {
                RaisePropertyChanged(nameof(ShowTutorial));
                RaisePropertyChanged(nameof(HandleEvents));
            };
            _balanceLineViewModel.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(IBalanceLineViewModel.IsVisible))
                    RaisePropertyChanged(nameof(ShowBalanceLine));
            };
        }

        public bool ShowTutorial => _availability.Value;

        public bool HandleEvents => ShowTutorial;

        public bool ShowBalanceLine => _balanceLineViewModel.IsVisible;

        // The tutorial's steps come from its state machine, which the build does not run yet: no step is shown.
        public ITutorialStepViewModel TutorialStepViewModel => null;

        public IStartStepViewModel StartStepViewModel => null;
    }
}
