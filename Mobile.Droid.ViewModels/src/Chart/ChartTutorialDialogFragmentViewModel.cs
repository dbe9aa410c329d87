/*
 * Builds the chart tutorial dialog's view model once. The slides come from
 * ChartTutorialSlideViewModelListFactory, and the navigation service's GoBack is passed as the
 * tutorial's closing action, so finishing or skipping the tutorial closes the dialog.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IChartTutorialDialogFragmentViewModel : IChartTutorialDialogViewModel
    {
        IChartTutorialViewModel ChartTutorialViewModel { get; }
    }

    /// <summary>The chart tutorial dialog: its slides, and closing it when the user skips or finishes.</summary>
    public sealed class ChartTutorialDialogFragmentViewModel : NotifyPropertyChangedBase, IChartTutorialDialogFragmentViewModel
    {
        public ChartTutorialDialogFragmentViewModel(INavigationService navigationService)
        {
            // GoBack is passed as a method group, so it stays bound to this navigationService
            // instance.
            ChartTutorialViewModel = new ChartTutorialViewModel(ChartTutorialSlideViewModelListFactory.Create(), navigationService.GoBack);
        }

        public string AnalyticScreenId => "ChartTutorial";

        public IChartTutorialViewModel ChartTutorialViewModel { get; }
    }
}
