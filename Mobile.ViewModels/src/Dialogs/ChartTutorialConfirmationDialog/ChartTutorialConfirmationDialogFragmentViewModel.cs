/*
 * Asks whether to start the chart tutorial and records the answer in a persisted memento. Start
 * and No thanks both set the memento's shown flag, start a save and close the dialog; Start then
 * runs the supplied action. Later only closes, leaving the flag untouched.
 */
using System;
using Common.Domain.Persistence;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
    public interface IChartTutorialConfirmationDialogFragmentViewModel : IDialogViewModel
    {
        IMobileCommand NoThanksCommand { get; }
        IMobileCommand LaterCommand { get; }
        IMobileCommand StartCommand { get; }
    }

    /// <summary>
    /// Offers the chart tutorial: Start runs it and No thanks declines it, and neither is asked again;
    /// Later only closes, so the offer comes back next time.
    /// </summary>
    public sealed class ChartTutorialConfirmationDialogFragmentViewModel : NotifyPropertyChangedBase, IChartTutorialConfirmationDialogFragmentViewModel
    {
        public ChartTutorialConfirmationDialogFragmentViewModel(IPersistenceService persistenceService, INavigationService navigationService, Action startTutorial)
        {
            void MarkShownAndClose()
            {
                // The flag is set on the memento that the service returns, and then the save is
                // started. The save isn't awaited, so closing does not wait for storage.
                persistenceService.GetMementoBy<ChartTutorialMemento>().IsShown = true;
                persistenceService.SaveAsync();
                navigationService.GoBack();
            }

            NoThanksCommand = new MobileCommand(MarkShownAndClose);
            LaterCommand = new MobileCommand(navigationService.GoBack);
            StartCommand = new MobileCommand(() =>
            {
                // Closes first, then runs the action, so the tutorial begins after the dialog has
                // been popped.
                MarkShownAndClose();
                startTutorial();
            });
        }

        public string AnalyticScreenId => "ChartTutorialConfirmation";

        public IMobileCommand NoThanksCommand { get; }
        public IMobileCommand LaterCommand { get; }
        public IMobileCommand StartCommand { get; }
    }
}
