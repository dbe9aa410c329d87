/*
 * Backs the two-page chart options sheet. Each tile reads its state from the shared chart options
 * service and writes back through it, and never keeps a copy. A tap calls Set or SetMagnetType on
 * the service. Every tile subscribes to the service's Changed event and raises its own property
 * change, so when the service raises Changed, all tiles refresh together. The pages only build a
 * fixed set of tiles, and the tutorial tile just runs the action it was given.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings.Magnet;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionSheetItemViewModel : INotifyPropertyChanged
    {
        ChartOption ChartOption { get; }
        string Name { get; }
        bool IsSelected { get; }
        bool IsDisabled { get; }
        IMobileCommand ClickCommand { get; }
    }

    public interface IChartOptionsSheetTutorialViewModel : INotifyPropertyChanged
    {
        IMobileCommand ShowTutorialCommand { get; }
    }

    public interface IChartOptionsSheetPage1ViewModel : ITabViewModel
    {
        IChartOptionSheetItemViewModel AskOption { get; }
        IChartOptionSheetItemViewModel BidOption { get; }
        IChartOptionSheetItemViewModel PositionsOption { get; }
        IChartOptionSheetItemViewModel OrdersOption { get; }
        IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }
        IChartOptionSheetItemViewModel TickVolumeOption { get; }
        IChartOptionSheetItemViewModel TargetsOption { get; }
        IChartOptionSheetItemViewModel PriceAlertsOption { get; }
    }

    public interface IChartOptionsSheetPage2ViewModel : ITabViewModel
    {
        IChartOptionSheetItemViewModel GridOption { get; }
        IChartOptionSheetItemViewModel VibrationOption { get; }
        IChartOptionSheetItemViewModel ManualDrawingOption { get; }
        IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }
        IChartOptionsSheetTutorialViewModel TooltipOption { get; }
        IChartMagnetOptionSheetItemViewModel MagnetOption { get; }
    }

    /// <summary>An option tile of the chart's options sheet: a tap switches the option.</summary>
    public sealed class ChartOptionSheetItemViewModel : NotifyPropertyChangedBase, IChartOptionSheetItemViewModel
    {
        private readonly IChartOptionsService _service;

        /// <summary>
        /// Name comes from the first entry in ChartOptionsPageViewModel.BooleanOptions that matches
        /// this option. If the option is missing from that list, First throws and the tile cannot
        /// be built.
        /// </summary>
        public ChartOptionSheetItemViewModel(IChartOptionsService service, ChartOption option)
        {
            _service = service;
            ChartOption = option;
            Name = ChartOptionsPageViewModel.BooleanOptions.First(o => o.Option == option).Name;
            // The toggle reads IsSelected at tap time, not at construction, so a tile that is
            // currently on turns the option off, and a tile that is off turns it on.
            ClickCommand = new MobileCommand(() => service.Set(option, !IsSelected));
            // The handler only announces the change. The actual value is read again from the
            // service when the binding asks for IsSelected.
            service.Changed += () => RaisePropertyChanged(nameof(IsSelected));
        }

        public ChartOption ChartOption { get; }
        public string Name { get; }
        /// <summary>
        /// Computed on every read, so it always matches the service and never a cached value.
        /// </summary>
        public bool IsSelected => _service.IsOn(ChartOption);
        public bool IsDisabled => false;
        public IMobileCommand ClickCommand { get; }
    }

    /// <summary>The tooltip tile: a tap starts the chart tutorial.</summary>
    public sealed class ChartOptionsSheetTutorialViewModel : NotifyPropertyChangedBase, IChartOptionsSheetTutorialViewModel
    {
        /// <summary>
        /// showTutorial may be null. The can-execute check captures this same argument, so its
        /// answer stays fixed for the tile's whole life.
        /// </summary>
        public ChartOptionsSheetTutorialViewModel(Action showTutorial)
        {
            // Off without a tutorial to show.
            ShowTutorialCommand = new MobileCommand(() => showTutorial(), () => showTutorial != null);
        }

        public IMobileCommand ShowTutorialCommand { get; }
    }

    /// <summary>First page of the options sheet: prices, trades, separators, volume, targets and alerts.</summary>
    public sealed class ChartOptionsSheetPage1ViewModel : NotifyPropertyChangedBase, IChartOptionsSheetPage1ViewModel
    {
        /// <summary>
        /// Each tile is a separate subscriber on the same service, so a single Changed event
        /// refreshes all eight tiles.
        /// </summary>
        public ChartOptionsSheetPage1ViewModel(IChartOptionsService service)
        {
            AskOption = new ChartOptionSheetItemViewModel(service, ChartOption.BidAndAskAsLines);
            BidOption = new ChartOptionSheetItemViewModel(service, ChartOption.BidAndAskAsCandles);
            PositionsOption = new ChartOptionSheetItemViewModel(service, ChartOption.Deals);
            OrdersOption = new ChartOptionSheetItemViewModel(service, ChartOption.Orders);
            PeriodSeparatorsOption = new ChartOptionSheetItemViewModel(service, ChartOption.PeriodSeparators);
            TickVolumeOption = new ChartOptionSheetItemViewModel(service, ChartOption.TickVolume);
            TargetsOption = new ChartOptionSheetItemViewModel(service, ChartOption.Target);
            PriceAlertsOption = new ChartOptionSheetItemViewModel(service, ChartOption.Alerts);
        }

        /// <summary>
        /// The tab label, so the two pages are told apart by number only.
        /// </summary>
        public string Title => "1";
        public IChartOptionSheetItemViewModel AskOption { get; }
        public IChartOptionSheetItemViewModel BidOption { get; }
        public IChartOptionSheetItemViewModel PositionsOption { get; }
        public IChartOptionSheetItemViewModel OrdersOption { get; }
        public IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }
        public IChartOptionSheetItemViewModel TickVolumeOption { get; }
        public IChartOptionSheetItemViewModel TargetsOption { get; }
        public IChartOptionSheetItemViewModel PriceAlertsOption { get; }
    }

    /// <summary>Second page of the options sheet: grid, vibration, drawing, indicator titles, tooltip and magnet.</summary>
    public sealed class ChartOptionsSheetPage2ViewModel : NotifyPropertyChangedBase, IChartOptionsSheetPage2ViewModel
    {
        /// <summary>
        /// showTutorial is passed straight to the tooltip tile. If it is null here, that tile's
        /// command stays off.
        /// </summary>
        public ChartOptionsSheetPage2ViewModel(IChartOptionsService service, Action showTutorial)
        {
            GridOption = new ChartOptionSheetItemViewModel(service, ChartOption.Grid);
            VibrationOption = new ChartOptionSheetItemViewModel(service, ChartOption.Vibration);
            ManualDrawingOption = new ChartOptionSheetItemViewModel(service, ChartOption.ManualDrawing);
            IndicatorTitlesOption = new ChartOptionSheetItemViewModel(service, ChartOption.IndicatorTitles);
            TooltipOption = new ChartOptionsSheetTutorialViewModel(showTutorial);
            MagnetOption = new ChartMagnetOptionSheetItemViewModel(service);
        }

        public string Title => "2";
        public IChartOptionSheetItemViewModel GridOption { get; }
        public IChartOptionSheetItemViewModel VibrationOption { get; }
        public IChartOptionSheetItemViewModel ManualDrawingOption { get; }
        public IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }
        public IChartOptionsSheetTutorialViewModel TooltipOption { get; }
        public IChartMagnetOptionSheetItemViewModel MagnetOption { get; }
    }
}

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet
{
    public interface IChartMagnetOptionSheetItemViewModel : INotifyPropertyChanged
    {
        MagnetType CurrentMagnetType { get; }
        IMobileCommand ClickCommand { get; }
    }

    /// <summary>The magnet tile: each tap moves to the next magnet (off, weak, strong, off...).</summary>
    public sealed class ChartMagnetOptionSheetItemViewModel : NotifyPropertyChangedBase, IChartMagnetOptionSheetItemViewModel
    {
        private readonly IChartOptionsService _service;

        public ChartMagnetOptionSheetItemViewModel(IChartOptionsService service)
        {
            _service = service;
            // The next value is (current + 1) modulo the number of MagnetType values, which relies
            // on the values running from 0 to count minus 1. With three values, 2 + 1 = 3 and 3 %
            // 3 = 0, so the cycle wraps back to the first value.
            ClickCommand = new MobileCommand(() => service.SetMagnetType((MagnetType)(((int)CurrentMagnetType + 1) % Enum.GetValues(typeof(MagnetType)).Length)));
            service.Changed += () => RaisePropertyChanged(nameof(CurrentMagnetType));
        }

        /// <summary>
        /// Read from the service on every access, like IsSelected on the toggle tiles, so the
        /// change event alone is enough to refresh it.
        /// </summary>
        public MagnetType CurrentMagnetType => _service.MagnetType;
        public IMobileCommand ClickCommand { get; }
    }
}
