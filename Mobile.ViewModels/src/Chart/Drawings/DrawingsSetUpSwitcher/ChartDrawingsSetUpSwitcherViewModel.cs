/*
 * Holds a two-way choice between the drawing's own shape and the default one, seeded by the
 * caller, with one command for each option and a submit that persists a shown flag before
 * reporting the choice back through an Action<bool>.
 */
using System;
using Common.Domain.Persistence;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher
{
    public interface IChartDrawingsSetUpSwitcherViewModel : IDialogViewModel
    {
        string DescriptionText { get; }
        bool IsDrawingShapeSelected { get; }
        IMobileCommand DrawingShapeCommand { get; }
        IMobileCommand DefaultShapeCommand { get; }
        IMobileCommand SubmitCommand { get; }
    }

    /// <summary>
    /// Asks once how a drawing is set up: with the drawing's own shape or the default one. OK hands the choice
    /// to the caller, records that the question was asked and closes.
    /// </summary>
    public sealed class ChartDrawingsSetUpSwitcherViewModel : NotifyPropertyChangedBase, IChartDrawingsSetUpSwitcherViewModel
    {
        private bool _isDrawingShapeSelected;

        public ChartDrawingsSetUpSwitcherViewModel(IPersistenceService persistenceService, INavigationService navigationService,
            string descriptionText, bool isDrawingShapeSelected, Action<bool> submit)
        {
            DescriptionText = descriptionText;
            // The starting choice comes from the caller; after that, only the two choice commands
            // reach the private setter.
            _isDrawingShapeSelected = isDrawingShapeSelected;
            DrawingShapeCommand = new MobileCommand(() => IsDrawingShapeSelected = true);
            DefaultShapeCommand = new MobileCommand(() => IsDrawingShapeSelected = false);
            SubmitCommand = new MobileCommand(() =>
            {
                // The flag is set on the memento before SaveAsync is called, so the save includes
                // it. SaveAsync is started without being awaited, so submit and GoBack run right
                // away.
                persistenceService.GetMementoBy<ChartDrawingsSetUpSwitcherMemento>().IsShown = true;
                persistenceService.SaveAsync();
                // submit receives the selection as it stands at OK and runs before GoBack, while
                // the dialog is still the current screen.
                submit(IsDrawingShapeSelected);
                navigationService.GoBack();
            });
        }

        public string AnalyticScreenId => "ChartDrawingsSetUpSwitcher";

        public string DescriptionText { get; }

        public bool IsDrawingShapeSelected
        {
            get => _isDrawingShapeSelected;
            private set => SetProperty(ref _isDrawingShapeSelected, value);
        }

        public IMobileCommand DrawingShapeCommand { get; }
        public IMobileCommand DefaultShapeCommand { get; }
        public IMobileCommand SubmitCommand { get; }
    }
}
