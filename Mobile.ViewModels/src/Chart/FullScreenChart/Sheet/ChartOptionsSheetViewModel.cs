/*
 * Builds the chart options sheet as two tab pages over one shared options service, the second page
 * also getting the tutorial callback. It keeps which page is selected. The page list is fixed once
 * built, and SelectedPage notifies bindings through SetProperty when it is set.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionsSheetViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<ITabViewModel> Pages { get; }
        ITabViewModel SelectedPage { get; set; }
    }

    /// <summary>The chart's options sheet: two pages of option tiles, the first shown first.</summary>
    public sealed class ChartOptionsSheetViewModel : NotifyPropertyChangedBase, IChartOptionsSheetViewModel
    {
        private ITabViewModel _selectedPage;

        public ChartOptionsSheetViewModel(IChartOptionsService service, Action showTutorial)
        {
            Pages = new UIThreadCollection<ITabViewModel>
            {
                new ChartOptionsSheetPage1ViewModel(service),
                new ChartOptionsSheetPage2ViewModel(service, showTutorial)
            };
            // The backing field is assigned directly, so building the sheet raises no change
            // notification, and the sheet opens on the first page.
            _selectedPage = Pages[0];
        }

        public IUIThreadCollection<ITabViewModel> Pages { get; }

        public ITabViewModel SelectedPage
        {
            get => _selectedPage;
            set => SetProperty(ref _selectedPage, value);
        }
    }
}
