/*
 * Builds the quick period dialog. Each favourite period becomes an item: clicking it sets that
 * period on the chart view model and closes the dialog, and its IsSelected follows the chart's
 * current period through PropertyChanged. Close only goes back. The all-periods command first
 * closes this dialog, then opens a tabbed selector that shares the same chart, favourites and
 * navigation service.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IShowFavoriteChartFramePeriodsDialogFragmentViewModel : IDialogViewModel
    {
        IReadOnlyList<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }
        IMobileCommand NavigateToTabbedPeriodSelector { get; }
        IMobileCommand CloseCommand { get; }
    }

    public interface IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }
        bool IsSelected { get; }
        IMobileCommand ClickCommand { get; }
    }

    /// <summary>
    /// The quick period dialog: the favourite periods (tap one to show it on the chart) and a button to all periods.
    /// </summary>
    public sealed class ShowFavoriteChartFramePeriodsDialogFragmentViewModel : NotifyPropertyChangedBase, IShowFavoriteChartFramePeriodsDialogFragmentViewModel
    {
        public ShowFavoriteChartFramePeriodsDialogFragmentViewModel(IChartFramePeriodViewModel chart, IFavoriteChartFramePeriodPersistenceService favorites,
            INavigationService navigationService)
        {
            // The favourites are read once into a list, so later changes to favorites.Items do not
            // appear in a dialog that is already open.
            Items = favorites.Items.Select(p => (IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel)new ItemViewModel(p, chart, navigationService)).ToList();
            CloseCommand = new MobileCommand(navigationService.GoBack);
            NavigateToTabbedPeriodSelector = new MobileCommand(() =>
            {
                navigationService.GoBack();
                // The tabbed selector gets the same chart and favourites, so a period chosen there
                // changes the same chart this dialog shows.
                navigationService.Navigate(new PeriodSelectorTabbedViewModel(chart, favorites, navigationService));
            });
        }

        public string AnalyticScreenId => "FavoriteChartFramePeriods";

        public IReadOnlyList<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }

        public IMobileCommand NavigateToTabbedPeriodSelector { get; }

        public IMobileCommand CloseCommand { get; }

        private sealed class ItemViewModel : NotifyPropertyChangedBase, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel
        {
            private readonly ChartFramePeriod _period;
            private readonly IChartFramePeriodViewModel _chart;

            public ItemViewModel(ChartFramePeriod period, IChartFramePeriodViewModel chart, INavigationService navigationService)
            {
                _period = period;
                _chart = chart;
                ClickCommand = new MobileCommand(() =>
                {
                    // Setting the period on the shared chart view model, not on a copy, is what
                    // the other items' PropertyChanged handlers respond to.
                    _chart.ChartFramePeriod = _period;
                    navigationService.GoBack();
                });
                // Only ChartFramePeriod changes are forwarded. Example: switching from H1 to D1
                // makes every item raise IsSelected, so H1 turns unselected and D1 turns selected.
                chart.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName == nameof(IChartFramePeriodViewModel.ChartFramePeriod))
                        RaisePropertyChanged(nameof(IsSelected));
                };
            }

            public string Title => _period.ToShortName();

            /// <summary>
            /// The chart's current period is compared on every read, so no stored selection can go
            /// out of date.
            /// </summary>
            public bool IsSelected => _period.Equals(_chart.ChartFramePeriod);

            public IMobileCommand ClickCommand { get; }
        }
    }
}
