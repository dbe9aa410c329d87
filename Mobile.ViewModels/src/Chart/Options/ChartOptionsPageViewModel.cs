/*
 * Chart option rows bound to a single options service. Each on/off row reads and writes its option
 * through the service. The magnet row maps MagnetType names to and from strings. Every row
 * re-raises its property whenever the service reports a change, so rows stay in step with changes
 * made elsewhere. The page builds one row per BooleanOptions entry, in that order, then the magnet
 * row, and acts as its own option list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings.Magnet;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartBooleanOptionViewModel : INotifyPropertyChanged
    {
        string Name { get; }
        bool IsSelected { get; set; }
    }

    public interface IChartListOptionViewModel : INotifyPropertyChanged
    {
        string Name { get; }
        IReadOnlyList<string> OptionsList { get; }
        string SelectedOption { get; set; }
    }

    public interface IChartOptionListViewModel
    {
        IReadOnlyList<object> OptionsList { get; }
    }

    public interface IChartOptionsPageViewModel : INavigatableViewModel
    {
        IChartOptionListViewModel ChartOptionListViewModel { get; }
    }

    /// <summary>An on/off option of the chart, switched in the options service.</summary>
    public sealed class ChartBooleanOptionViewModel : NotifyPropertyChangedBase, IChartBooleanOptionViewModel
    {
        private readonly IChartOptionsService _service;
        private readonly ChartOption _option;

        public ChartBooleanOptionViewModel(IChartOptionsService service, ChartOption option, string name)
        {
            _service = service;
            _option = option;
            Name = name;
            // IsSelected is re-raised on any change in the service, not only a change to this
            // option; the lambda is not unsubscribed anywhere in this file.
            service.Changed += () => RaisePropertyChanged(nameof(IsSelected));
        }

        public string Name { get; }

        public bool IsSelected
        {
            // No local copy is kept: the getter always asks the service, so after Set the row
            // shows whatever the service then reports.
            get => _service.IsOn(_option);
            set => _service.Set(_option, value);
        }
    }

    /// <summary>The magnet new drawings get, picked from its three kinds.</summary>
    public sealed class ChartMagnetListOptionViewModel : NotifyPropertyChangedBase, IChartListOptionViewModel
    {
        private readonly IChartOptionsService _service;

        public ChartMagnetListOptionViewModel(IChartOptionsService service)
        {
            _service = service;
            service.Changed += () => RaisePropertyChanged(nameof(SelectedOption));
        }

        public string Name => MobileStrings.Magnet;

        /// <summary>
        /// The names come from the enum itself, so SelectedOption's strings round-trip through
        /// ToString and Enum.Parse.
        /// </summary>
        public IReadOnlyList<string> OptionsList { get; } = Enum.GetNames(typeof(MagnetType));

        public string SelectedOption
        {
            get => _service.MagnetType.ToString();
            // Enum.Parse is case-sensitive here; it throws on null or on a string that is not one
            // of the names.
            set => _service.SetMagnetType(Enum.Parse<MagnetType>(value));
        }
    }

    /// <summary>The chart options screen: a row per option the chart shows, and the magnet.</summary>
    [Export(typeof(ChartOptionsPageViewModel), InstanceKind.PerDependency)]
    public sealed class ChartOptionsPageViewModel : NotifyPropertyChangedBase, IChartOptionsPageViewModel, IChartOptionListViewModel
    {
        /// <summary>The on/off options, named as the chart shows them.</summary>
        internal static readonly (ChartOption Option, string Name)[] BooleanOptions =
        {
            (ChartOption.BidAndAskAsLines, "Ask"),
            (ChartOption.BidAndAskAsCandles, "Bid"),
            (ChartOption.Deals, "Positions"),
            (ChartOption.Orders, "Orders"),
            (ChartOption.PeriodSeparators, "Period separators"),
            (ChartOption.TickVolume, "Tick volume"),
            (ChartOption.Target, "Targets"),
            (ChartOption.Alerts, MobileStrings.PriceAlerts),
            (ChartOption.Grid, "Grid"),
            (ChartOption.Vibration, MobileStrings.AlertsSettingsTabView_Vibration),
            (ChartOption.ManualDrawing, "Manual drawing"),
            (ChartOption.IndicatorTitles, "Indicator titles"),
        };

        public ChartOptionsPageViewModel(IChartOptionsService service)
        {
            // Rows are created once per page, with the magnet row always last after the on/off
            // rows in table order.
            OptionsList = BooleanOptions.Select(o => (object)new ChartBooleanOptionViewModel(service, o.Option, o.Name))
                .Append(new ChartMagnetListOptionViewModel(service)).ToList();
        }

        public string AnalyticScreenId => "ChartOptions";

        /// <summary>
        /// Returns the page itself, so the page and its option list are the same object.
        /// </summary>
        public IChartOptionListViewModel ChartOptionListViewModel => this;

        public IReadOnlyList<object> OptionsList { get; }
    }
}
