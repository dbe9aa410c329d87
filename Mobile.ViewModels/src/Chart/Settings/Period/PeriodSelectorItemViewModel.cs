/*
 * One row of the period selector. It shows a period's short name, whether the chart uses it now
 * and whether it is a favorite, and it offers commands to apply the period or to toggle it as a
 * favorite. IsSelected is read from the shared chart view model each time it is asked for, and the
 * row passes on the chart's period change as a change of IsSelected. IsFavorite is read from the
 * favorites service, so the toggle raises its change itself.
 */
using System.ComponentModel;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorItemViewModel : NotifyPropertyChangedBase, IPeriodSelectorItemViewModel
    {
        private readonly IChartFramePeriodViewModel _chart;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;

        public PeriodSelectorItemViewModel(ChartFramePeriod period, IChartFramePeriodViewModel chart,
            IFavoriteChartFramePeriodPersistenceService favorites, INavigationService navigationService)
        {
            Period = period;
            _chart = chart;
            _favorites = favorites;
            // Applying writes the period to the shared chart model before navigating back. Every
            // row listening to the chart therefore raises IsSelected for the new period.
            ApplyCommand = new MobileCommand(() =>
            {
                _chart.ChartFramePeriod = Period;
                navigationService.GoBack();
            });
            ToggleIsFavoriteCommand = new MobileCommand(ToggleIsFavorite);
            // Every row subscribes to the same chart, so one period change reaches all rows of all
            // tabs.
            _chart.PropertyChanged += OnChartPropertyChanged;
        }

        public ChartFramePeriod Period { get; }

        public string Text => Period.ToShortName();

        public bool IsSelected => Period.Equals(_chart.ChartFramePeriod);

        /// <summary>
        /// Contains relies on ChartFramePeriod equality, so an equal period held as a different
        /// instance still counts as a favorite.
        /// </summary>
        public bool IsFavorite => _favorites.Items.Contains(Period);

        public IMobileCommand ToggleIsFavoriteCommand { get; }

        public IMobileCommand ApplyCommand { get; }

        private void ToggleIsFavorite()
        {
            // The current state picks the direction of the toggle. The row does not listen to the
            // service, so IsFavorite is raised by hand afterwards.
            if (IsFavorite)
                _favorites.RemoveFavorite(Period);
            else
                _favorites.AddFavorite(Period);
            RaisePropertyChanged(nameof(IsFavorite));
        }

        private void OnChartPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the chart's period can change IsSelected. Other chart properties
            // are ignored.
            if (e.PropertyName == nameof(IChartFramePeriodViewModel.ChartFramePeriod))
                RaisePropertyChanged(nameof(IsSelected));
        }
    }
}
