/*
 * Drives the phone's full-screen chart from one object that acts as the screen, the tools panel,
 * the bottom sheet, the main and crosshair tools and the alert strip. Its state is two selections.
 * SelectedSheet is toggled by the tool commands, and the drawing tools and price alerts may also
 * set it through delegates. SelectedToolsPanel follows the crosshair, the picked drawing and the
 * label picked on the chart. The helpers for drawings, price alerts, targets and trades are
 * optional; their events are relayed as this object's property changes, and Dispose unhooks and
 * disposes them and the chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart on a phone. The main tools open the sheets (a tap on the open sheet's tool
    /// closes it): periods (a favourite period reloads the chart's bars), plot types, options, indicators,
    /// drawings; the crosshair tool swaps the tools panel for the crosshair's until it is turned off.
    /// </summary>
    public sealed class PhoneFullScreenChartViewModel : NotifyPropertyChangedBase, IPhoneFullScreenChartViewModel, IChartToolsPanelViewModel,
        IChartSheetViewModel, IChartMainToolsPanelViewModel, IChartCrosshairToolsPanelViewModel, IChartAlertsPanelViewModel, IDisposable
    {
        /// <summary>
        /// The chart is owned here: Dispose disposes it last.
        /// </summary>
        private readonly ChartViewModel _chart;
        private readonly PlotTypeViewModel _plotType;
        /// <summary>
        /// Optional helpers that may each be null; their events are only hooked when they are
        /// present.
        /// </summary>
        private readonly ChartDrawingToolsPanelViewModel _drawingTools;
        private readonly Targets.TradingCentral.ChartTradingCentralTarget _tradingCentralTarget;
        /// <summary>
        /// Source of the price alert panel and of its edit sheet.
        /// </summary>
        private readonly PriceAlerts.ChartPriceAlertsToolsPanelViewModel _priceAlerts;
        /// <summary>
        /// Source of the order and position panels and of the refusal alert.
        /// </summary>
        private readonly Trades.ChartTradesViewModel _trades;
        /// <summary>
        /// Defaults to None, so the screen opens on the symbol's trade sheet.
        /// </summary>
        private ChartSheetKind _selectedSheet;
        private SelectedToolsPanel _selectedToolsPanel = SelectedToolsPanel.Main;
        private bool _isDistanceMeasureActive;

        public PhoneFullScreenChartViewModel(ChartViewModel chart, INavigationService navigationService, IEnumerable<ChartFramePeriod> favoritePeriods,
            IChartSymbolTradeSheetViewModel symbolTradeSheetViewModel = null, IChartOptionsSheetViewModel optionsSheetViewModel = null,
            ValueSources.IValueViewModel<Controls.ActionBar.ConnectionStatusType> connectionStatusViewModel = null,
            ChartDrawingToolsPanelViewModel drawingTools = null, Action showAllPeriods = null,
            Targets.TradingCentral.ChartTradingCentralTarget tradingCentralTarget = null, PriceAlerts.ChartPriceAlertsToolsPanelViewModel priceAlerts = null,
            Trades.ChartTradesViewModel trades = null)
        {
            ConnectionStatusViewModel = connectionStatusViewModel ?? new ValueSources.ValueViewModel<Controls.ActionBar.ConnectionStatusType>(Controls.ActionBar.ConnectionStatusType.Connected);
            _chart = chart;
            // The cast requires the main panel's plot type to be a PlotTypeViewModel; any other
            // implementation throws InvalidCastException here.
            _plotType = (PlotTypeViewModel)chart.MainPanelViewModel.PlotTypeViewModel;
            SymbolTradeSheetViewModel = symbolTradeSheetViewModel;
            OptionsSheetViewModel = optionsSheetViewModel;
            _trades = trades;
            // The chart's price label collection, whose TopItem is the label picked on the chart;
            // it drives Back and the label tool panels.
            var labels = chart.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel;
            BackCommand = new MobileCommand(() =>
            {
                // Back works in two steps: with a label picked it only unpicks it, which lets
                // OnPickedLabelChanged restore the tools panel; a second Back leaves the screen.
                if (labels.TopItem != null)
                    labels.TopItem = null;
                else
                    navigationService.GoBack();
            });
            HideCommand = new MobileCommand(() => SelectedSheet = ChartSheetKind.None);
            // Each sheet gets a close action that sets the sheet to None, rather than a reference
            // to this object.
            var plotTypeSheet = new ChartPlotTypeSheetViewModel(_plotType, () => SelectedSheet = ChartSheetKind.None);
            PlotTypeSheetViewModel = plotTypeSheet;
            // The period sheet gets the chart so its items can change the period and follow the
            // current one.
            FramePeriodSheetViewModel = new ChartFramePeriodSheetViewModel(chart, favoritePeriods, () => SelectedSheet = ChartSheetKind.None, showAllPeriods);
            _drawingTools = drawingTools;
            _tradingCentralTarget = tradingCentralTarget;
            // When a target's sheet opens, the screen switches to it through
            // OnTradingCentralTargetSheetOpened.
            if (tradingCentralTarget != null)
                tradingCentralTarget.SheetOpened += OnTradingCentralTargetSheetOpened;
            // Without drawing tools the add action is null, which disables every add command of
            // the drawings sheet. With them, the sheet closes before the drawing is added, so
            // SelectedSheet is None when AddDrawing runs.
            DrawingsSheetViewModel = new ChartDrawingsSheetViewModel(drawingTools == null ? null : type =>
            {
                SelectedSheet = ChartSheetKind.None;
                drawingTools.AddDrawing(type);
            });
            if (drawingTools != null)
            {
                drawingTools.SelectedDrawingChanged += OnSelectedDrawingChanged;
                // The drawing tools, and the price alerts below, get a getter and a setter for
                // SelectedSheet rather than the property itself; the setter still runs the
                // SelectedSheet change logic.
                drawingTools.ShowSheetsOn(() => SelectedSheet, kind => SelectedSheet = kind);
                drawingTools.PropertyChanged += OnDrawingToolsPropertyChanged;
            }
            _priceAlerts = priceAlerts;
            if (priceAlerts != null)
            {
                priceAlerts.ShowSheetsOn(() => SelectedSheet, kind => SelectedSheet = kind);
                priceAlerts.PropertyChanged += OnPriceAlertsPropertyChanged;
            }
            // Unhooked in Dispose through the same collection path, since labels is a constructor
            // local.
            labels.PropertyChanged += OnPickedLabelChanged;
            var indicators = chart.Indicators;
            // The sheet's two actions navigate to adding an indicator of any kind and to the list
            // of indicators, both working on the chart's indicator collection.
            IndicatorSheetViewModel = new IndicatorList.Menu.ChartIndicatorSheetViewModel(indicators,
                () => navigationService.Navigate(new IndicatorList.AddIndicator.AddIndicatorViewModel(IndicatorList.IndicatorKinds.All, indicators, navigationService)),
                () => navigationService.Navigate(new IndicatorList.IndicatorCollectionViewModel(indicators)));

            // A tool's tap opens its sheet (a tap on the open sheet's tool closes it); the period's long tap opens all periods.
            ChartFramePeriodShortTapCommand = ToggleSheet(ChartSheetKind.Periods);
            // Disabled when no all-periods action was given, so the long tap then does nothing.
            ChartFramePeriodLongTapCommand = new MobileCommand(() => showAllPeriods?.Invoke(), () => showAllPeriods != null);
            PlotTypeShortTapCommand = ToggleSheet(ChartSheetKind.PlotTypes);
            // Long taps reuse the short-tap command objects, so both gestures share the same
            // action and CanExecute.
            PlotTypeLongTapCommand = PlotTypeShortTapCommand;
            IndicatorShortTapCommand = ToggleSheet(ChartSheetKind.Indicators);
            IndicatorLongTapCommand = IndicatorShortTapCommand;
            // The order tool closes any open sheet, which brings back the trade sheet; it is not a
            // toggle.
            OrderShortTapCommand = new MobileCommand(() => SelectedSheet = ChartSheetKind.None);
            OrderLongTapCommand = OrderShortTapCommand;
            DrawingShortTapCommand = ToggleSheet(ChartSheetKind.DrawingTools);
            DrawingLongTapCommand = DrawingShortTapCommand;
            SettingsShortTapCommand = ToggleSheet(ChartSheetKind.Settings);
            SettingsLongTapCommand = SettingsShortTapCommand;
            // Both crosshair taps turn the crosshair on; only TurnOffCommand turns it off.
            CrosshairShortTapCommand = new MobileCommand(() => SetCrosshair(true));
            CrosshairLongTapCommand = CrosshairShortTapCommand;
            TurnOffCommand = new MobileCommand(() => SetCrosshair(false));
            TurnOnDistanceMeasureCommand = new MobileCommand(() => IsDistanceMeasureActive = true);
            TurnOffDistanceMeasureCommand = new MobileCommand(() => IsDistanceMeasureActive = false);
            // Setting the refusal to null hides the alert through RefusalChanged; the command is
            // disabled when there are no trades.
            HideAlertCommand = new MobileCommand(() => trades.Refusal = null, () => trades != null);
            if (trades != null)
                trades.RefusalChanged += OnRefusalChanged;
            // The chart and the plot type raise their own property names, so their changes are
            // raised again here under ChartPlotType and ChartFramePeriod.
            _plotType.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(ChartPlotType));
            chart.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Mobile.ViewModels.Chart.ChartViewModel.ChartFramePeriod))
                    RaisePropertyChanged(nameof(ChartFramePeriod));
            };
        }

        public string AnalyticScreenId => "FullScreenChart";

        /// <summary>The link to the server the banner over the chart tells of.</summary>
        public ValueSources.IValueViewModel<Controls.ActionBar.ConnectionStatusType> ConnectionStatusViewModel { get; }

        public IChartViewModel ChartViewModel => _chart;
        public IMobileCommand BackCommand { get; }
        /// <summary>
        /// The same object serves as the tools panel, the sheet and the alerts panel, so one
        /// PropertyChanged event covers them all.
        /// </summary>
        public IChartToolsPanelViewModel ChartToolsPanelViewModel => this;
        public IChartSheetViewModel ChartSheetViewModel => this;
        public IChartAlertsPanelViewModel ChartAlertsPanelViewModel => this;

        #region Tools panel

        public SelectedToolsPanel SelectedToolsPanel
        {
            get => _selectedToolsPanel;
            private set => SetProperty(ref _selectedToolsPanel, value);
        }

        public IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel => this;
        public IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel => this;

        /// <summary>The tools of the drawing, order, position or alert picked on the chart.</summary>
        public IChartDrawingToolsPanelViewModel ChartDrawingToolsPanelViewModel => _drawingTools;
        /// <summary>
        /// Null when the screen has no trades helper.
        /// </summary>
        public IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel => _trades?.OrderTools;
        public IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel => _trades?.PositionTools;
        public IChartPriceAlertsToolsPanelViewModel ChartPriceAlertsToolsPanelViewModel => _priceAlerts;

        public ChartFramePeriod ChartFramePeriod => _chart.ChartFramePeriod;
        public ChartPlotType ChartPlotType => _plotType.PlotType;
        public IMobileCommand ChartFramePeriodShortTapCommand { get; }
        public IMobileCommand ChartFramePeriodLongTapCommand { get; }
        public IMobileCommand PlotTypeShortTapCommand { get; }
        public IMobileCommand PlotTypeLongTapCommand { get; }
        public IMobileCommand IndicatorShortTapCommand { get; }
        public IMobileCommand IndicatorLongTapCommand { get; }
        public IMobileCommand OrderShortTapCommand { get; }
        public IMobileCommand OrderLongTapCommand { get; }
        public IMobileCommand DrawingShortTapCommand { get; }
        public IMobileCommand DrawingLongTapCommand { get; }
        public IMobileCommand CrosshairShortTapCommand { get; }
        public IMobileCommand CrosshairLongTapCommand { get; }
        public IMobileCommand SettingsShortTapCommand { get; }
        public IMobileCommand SettingsLongTapCommand { get; }

        public bool IsDistanceMeasureActive
        {
            get => _isDistanceMeasureActive;
            private set
            {
                // SetProperty returns false when the value is unchanged, so the rest runs only on
                // a real switch.
                if (!SetProperty(ref _isDistanceMeasureActive, value))
                    return;
                // Turning off deactivates the measure crosshair; turning on activates nothing
                // here, so the strings stay null until the measure crosshair is active.
                if (!value)
                    _chart.ChartContext.CrosshairToolModel.Measure.Deactivate();
                // The bar distance is the absolute difference of the two crosshairs' XIndex: at
                // 120 and 115 it is "5 x " followed by the period's short name.
                RaisePropertyChanged(nameof(PeriodDistanceString));
                // The price distance is measure minus prime, so it keeps its sign. It is formatted
                // with the main panel's scale precision in the invariant culture: 1.1050 minus
                // 1.1000 at precision 4 gives "0.0050", with a dot whatever the device's locale.
                RaisePropertyChanged(nameof(PipsOrPointsString));
            }
        }

        /// <summary>The bars between the crosshair and the measure point.</summary>
        public string PeriodDistanceString => Measured(out var prime, out var measure) ? $"{Math.Abs(measure.XIndex - prime.XIndex)} x {_chart.ChartFramePeriod.ToShortName()}" : null;

        /// <summary>The price distance between the crosshair and the measure point.</summary>
        public string PipsOrPointsString => Measured(out var prime, out var measure)
            ? (measure.Price - prime.Price).ToString("F" + _chart.MainPanelViewModel.ScalePrecision, System.Globalization.CultureInfo.InvariantCulture)
            : null;

        public IMobileCommand TurnOffCommand { get; }
        public IMobileCommand TurnOnDistanceMeasureCommand { get; }
        public IMobileCommand TurnOffDistanceMeasureCommand { get; }

        /// <summary>
        /// Both out values are always set, even when the result is false; callers use them only on
        /// true.
        /// </summary>
        private bool Measured(out Common.Domain.Chart.Crosshair.ICrosshairModel prime, out Common.Domain.Chart.Crosshair.ICrosshairModel measure)
        {
            prime = _chart.ChartContext.CrosshairToolModel.Prime;
            measure = _chart.ChartContext.CrosshairToolModel.Measure;
            return _isDistanceMeasureActive && prime.IsActive && measure.IsActive;
        }

        /// <summary>The picked drawing's sheets are made by the drawing tools.</summary>
        private void OnDrawingToolsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The drawing tools create and replace the picked drawing's sheets. Each change is
            // raised again here under the matching sheet property so bindings to this object
            // update; other property names are ignored.
            if (e.PropertyName == nameof(_drawingTools.DrawingDetailsSheet))
                RaisePropertyChanged(nameof(DrawingDetailsSheetViewModel));
            else if (e.PropertyName == nameof(_drawingTools.DrawingCoordinatesSheet))
                RaisePropertyChanged(nameof(DrawingCoordinatesSheetViewModel));
            else if (e.PropertyName == nameof(_drawingTools.DrawingLevelsSheet))
                RaisePropertyChanged(nameof(DrawingLevelsSheetViewModel));
            else if (e.PropertyName == nameof(_drawingTools.PriceTimeLevelsSheet))
                RaisePropertyChanged(nameof(PriceTimeLevelsSheetViewModel));
            else if (e.PropertyName == nameof(_drawingTools.CreatePriceAlertSheet))
                RaisePropertyChanged(nameof(CreatePriceAlertSheetViewModel));
        }

        private void OnPriceAlertsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the edit sheet is relayed here; the create sheet comes from the drawing tools.
            if (e.PropertyName == nameof(_priceAlerts.EditSheet))
                RaisePropertyChanged(nameof(EditPriceAlertSheetViewModel));
        }

        /// <summary>A label picked on the chart (a position, an order, an alert) shows its tools in place of the main or drawing ones; none picked, they come back.</summary>
        private void OnPickedLabelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only TopItem changes matter, and while the crosshair panel shows, a picked label
            // leaves the panels alone.
            if (e.PropertyName != nameof(Trades.IChartPriceScrollableCollectionViewModel.TopItem) || SelectedToolsPanel == SelectedToolsPanel.Crosshair)
                return;
            // A position, order or alert label brings up its own panel. Any other TopItem, null
            // included, only acts while a label panel shows: then the drawing panel returns if a
            // drawing is still picked, otherwise the main one. For example, with the Order panel
            // showing, the label unpicked and a drawing picked, the result is Drawing. With the
            // Main or Drawing panel showing, the panel stays.
            SelectedToolsPanel = ((Trades.IChartPriceScrollableCollectionViewModel)sender).TopItem switch
            {
                Trades.Positions.IChartPositionViewModel => SelectedToolsPanel.Position,
                Trades.PendingOrders.IChartPendingOrderViewModel => SelectedToolsPanel.Order,
                PriceAlerts.IChartPriceAlertViewModel => SelectedToolsPanel.PriceAlerts,
                _ when SelectedToolsPanel is SelectedToolsPanel.Order or SelectedToolsPanel.Position or SelectedToolsPanel.PriceAlerts =>
                    _drawingTools?.SelectedDrawing != null ? SelectedToolsPanel.Drawing : SelectedToolsPanel.Main,
                _ => SelectedToolsPanel,
            };
        }

        /// <summary>A drawing picked on the chart shows the drawing tools in place of the main ones.</summary>
        private void OnSelectedDrawingChanged()
        {
            // Label and crosshair panels take precedence: a picked drawing only switches between
            // Main and Drawing, and OnPickedLabelChanged brings the drawing panel back once the
            // label is unpicked.
            if (SelectedToolsPanel is SelectedToolsPanel.Main or SelectedToolsPanel.Drawing)
                SelectedToolsPanel = _drawingTools.SelectedDrawing != null ? SelectedToolsPanel.Drawing : SelectedToolsPanel.Main;
        }

        /// <summary>The crosshair takes the touches (no scroll or zoom) while its panel shows.</summary>
        private void SetCrosshair(bool on)
        {
            // The steps run in this order: close any sheet, switch the panel, set the chart mode.
            // Turning off then stops measuring, which deactivates the measure crosshair, and
            // deactivates the prime crosshair. Off always returns to Main, even when a drawing is
            // still picked.
            SelectedSheet = ChartSheetKind.None;
            SelectedToolsPanel = on ? SelectedToolsPanel.Crosshair : SelectedToolsPanel.Main;
            _chart.ChartContext.Mode.SetValue(on ? ChartMode.Crosshair : ChartMode.Normal);
            if (!on)
            {
                IsDistanceMeasureActive = false;
                _chart.ChartContext.CrosshairToolModel.Prime.Deactivate();
            }
        }

        #endregion

        #region Sheet

        public ChartSheetKind SelectedSheet
        {
            get => _selectedSheet;
            set
            {
                // Only a real change reaches the helpers, so setting the current sheet again does
                // not call OnSheetChanged.
                if (!SetProperty(ref _selectedSheet, value))
                    return;
                // Called after the field is set, so the helpers read the new sheet through their
                // getter delegate.
                _drawingTools?.OnSheetChanged();
                _priceAlerts?.OnSheetChanged();
            }
        }

        public IMobileCommand HideCommand { get; }
        public IChartSymbolTradeSheetViewModel SymbolTradeSheetViewModel { get; }
        public IChartPlotTypeSheetViewModel PlotTypeSheetViewModel { get; }
        public IChartFramePeriodSheetViewModel FramePeriodSheetViewModel { get; }
        public IChartDrawingsSheetViewModel DrawingsSheetViewModel { get; }
        public IChartOptionsSheetViewModel OptionsSheetViewModel { get; }

        public IndicatorList.Menu.IChartIndicatorSheetViewModel IndicatorSheetViewModel { get; }

        /// <summary>The price alert sheets open from the picked alert's tools (edit) and the picked horizontal line's (create); the target sheet from a target level's label.</summary>
        public PriceAlerts.IChartEditPriceAlertSheetViewModel EditPriceAlertSheetViewModel => _priceAlerts?.EditSheet;
        /// <summary>
        /// The create sheet belongs to the drawing tools, not the price alerts, and is relayed from
        /// their property changes.
        /// </summary>
        public PriceAlerts.IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheetViewModel => _drawingTools?.CreatePriceAlertSheet;
        /// <summary>
        /// Raised from the target's SheetOpened event.
        /// </summary>
        public Targets.TradingCentral.ChartSheet.ITradingCentralChartTargetSheetViewModel TradingCentralTargetSheetViewModel => _tradingCentralTarget?.Sheet;
        /// <summary>
        /// Both Bbsp sheets are always null here.
        /// </summary>
        public Targets.Bbsp.ChartSheets.IBbspTargetChartSheetViewModel<Targets.Bbsp.ChartSheets.Neutral.IBbspNeutralTargetChartSheetContentViewModel> BbspNeutralTargetSheetViewModel => null;
        public Targets.Bbsp.ChartSheets.IBbspTargetChartSheetViewModel<Targets.Bbsp.ChartSheets.LongShort.IBbspLongShortTargetChartSheetContentViewModel> BbspLongShortTargetSheetViewModel => null;

        /// <summary>The picked drawing's sheets, opened from the drawing tools.</summary>
        public Sheet.DrawingDetails.IDrawingDetailsSheetViewModel DrawingDetailsSheetViewModel => _drawingTools?.DrawingDetailsSheet;
        public Sheet.DrawingDetails.IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheetViewModel => _drawingTools?.DrawingCoordinatesSheet;
        public Sheet.DrawingDetails.IDrawingLevelsSheetViewModel DrawingLevelsSheetViewModel => _drawingTools?.DrawingLevelsSheet;
        public Sheet.DrawingDetails.IPriceTimeLevelsSheetViewModel PriceTimeLevelsSheetViewModel => _drawingTools?.PriceTimeLevelsSheet;

        private void OnTradingCentralTargetSheetOpened()
        {
            // The sheet property is raised before the switch, so the view already has the current
            // target sheet when the sheet kind changes.
            RaisePropertyChanged(nameof(TradingCentralTargetSheetViewModel));
            SelectedSheet = ChartSheetKind.TradingCentral;
        }

        /// <summary>
        /// Toggles between kind and None: with Periods open, tapping Periods gives None; with
        /// Indicators open, the same tap gives Periods.
        /// </summary>
        private IMobileCommand ToggleSheet(ChartSheetKind kind) =>
            new MobileCommand(() => SelectedSheet = SelectedSheet == kind ? ChartSheetKind.None : kind);

        #endregion

        #region Alerts

        /// <summary>A change of a trade that the chart refused (a protection let go where the trade app does not take it).</summary>
        public bool IsVisible => _trades?.Refusal != null;
        public string Title => _trades?.Refusal;
        /// <summary>
        /// Always the warning icon, since refusals are the only alert.
        /// </summary>
        public ChartAlertMessageIcon Icon => ChartAlertMessageIcon.Warning;
        public IMobileCommand HideAlertCommand { get; }

        /// <summary>
        /// Both alert properties derive from the refusal, so both are raised.
        /// </summary>
        private void OnRefusalChanged()
        {
            RaisePropertyChanged(nameof(IsVisible));
            RaisePropertyChanged(nameof(Title));
        }

        #endregion

        /// <summary>
        /// Unhooks this object's handlers and disposes each helper it was given, then the trade
        /// sheet if it is disposable, then the chart, which this object treats as its own.
        /// </summary>
        public void Dispose()
        {
            if (_drawingTools != null)
            {
                _drawingTools.SelectedDrawingChanged -= OnSelectedDrawingChanged;
                _drawingTools.PropertyChanged -= OnDrawingToolsPropertyChanged;
                _drawingTools.Dispose();
            }
            if (_tradingCentralTarget != null)
            {
                _tradingCentralTarget.SheetOpened -= OnTradingCentralTargetSheetOpened;
                _tradingCentralTarget.Dispose();
            }
            if (_priceAlerts != null)
            {
                _priceAlerts.PropertyChanged -= OnPriceAlertsPropertyChanged;
                _priceAlerts.Dispose();
            }
            // Reached through the chart again, since the labels collection was a constructor
            // local.
            _chart.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel.PropertyChanged -= OnPickedLabelChanged;
            if (_trades != null)
            {
                _trades.RefusalChanged -= OnRefusalChanged;
                _trades.Dispose();
            }
            (SymbolTradeSheetViewModel as IDisposable)?.Dispose();
            _chart.Dispose();
        }
    }
}

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>Picks the plot type of the chart's bars and closes the sheet.</summary>
    public sealed class ChartPlotTypeSheetViewModel : NotifyPropertyChangedBase, IChartPlotTypeSheetViewModel
    {
        private readonly PlotTypeViewModel _plotType;

        /// <summary>
        /// Set builds one command per plot type, and all of them close over the same close action.
        /// </summary>
        public ChartPlotTypeSheetViewModel(PlotTypeViewModel plotType, Action close)
        {
            _plotType = plotType;
            IMobileCommand Set(ChartPlotType type) => new MobileCommand(() =>
            {
                _plotType.PlotType = type;
                // Raised before close, so the selection updates even as the sheet goes away.
                RaisePropertyChanged(nameof(SelectedChartPlotType));
                close();
            });
            SetBarsCommand = Set(ChartPlotType.Bars);
            SetCandleSticksCommand = Set(ChartPlotType.CandleSticks);
            SetLineCommand = Set(ChartPlotType.Line);
            SetDotsCommand = Set(ChartPlotType.Dots);
            SetAreaCommand = Set(ChartPlotType.Area);
        }

        public ChartPlotType SelectedChartPlotType => _plotType.PlotType;
        public IMobileCommand SetBarsCommand { get; }
        public IMobileCommand SetCandleSticksCommand { get; }
        public IMobileCommand SetLineCommand { get; }
        public IMobileCommand SetDotsCommand { get; }
        public IMobileCommand SetAreaCommand { get; }
    }

    /// <summary>
    /// The favourite periods; picking one shows the chart in it (its bars load again) and closes the sheet. The footer
    /// after them opens all periods.
    /// </summary>
    public sealed class ChartFramePeriodSheetViewModel : NotifyPropertyChangedBase, IChartFramePeriodSheetViewModel
    {
        public ChartFramePeriodSheetViewModel(ChartViewModel chart, IEnumerable<ChartFramePeriod> favoritePeriods, Action close, Action showAllPeriods = null)
        {
            // Favourites keep their given order, and the footer, if any, comes last. An empty
            // favourites sequence with no all-periods action leaves Items empty.
            var items = favoritePeriods.Select(p => (object)new FavoriteChartFramePeriodViewModel(chart, p, close)).ToList();
            if (showAllPeriods != null)
                items.Add(new FooterViewModel(() =>
                {
                    // The sheet closes before all periods open.
                    close();
                    showAllPeriods();
                }));
            Items = items;
        }

        private sealed class FooterViewModel : IChartFramePeriodFooterViewModel
        {
            public FooterViewModel(Action click) => ClickCommand = new MobileCommand(click);

            public IMobileCommand ClickCommand { get; }
        }

        public IEnumerable Items { get; }

        private sealed class FavoriteChartFramePeriodViewModel : NotifyPropertyChangedBase, IFavoriteChartFramePeriodViewModel
        {
            private readonly ChartViewModel _chart;
            private readonly ChartFramePeriod _period;

            public FavoriteChartFramePeriodViewModel(ChartViewModel chart, ChartFramePeriod period, Action close)
            {
                _chart = chart;
                _period = period;
                ClickCommand = new MobileCommand(() =>
                {
                    // ChangePeriod runs before close, so the period is already set when the sheet
                    // closes.
                    chart.ChangePeriod(period);
                    close();
                });
                // Each item listens to the chart, so IsSelected follows period changes made
                // anywhere, not only those made by its own click.
                chart.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName == nameof(Mobile.ViewModels.Chart.ChartViewModel.ChartFramePeriod))
                        RaisePropertyChanged(nameof(IsSelected));
                };
            }

            public string Title => _period.ToShortName();
            /// <summary>
            /// Compared with the static object.Equals, so the periods' own equality decides.
            /// </summary>
            public bool IsSelected => Equals(_chart.ChartFramePeriod, _period);
            public IMobileCommand ClickCommand { get; }
        }
    }

    /// <summary>The drawing groups and their tools; a tool adds its drawing to the chart (off while the chart has no drawings).</summary>
    public sealed class ChartDrawingsSheetViewModel : NotifyPropertyChangedBase, IChartDrawingsSheetViewModel
    {
        private readonly Action<Common.Domain.Drawings.DrawingType> _add;
        private SelectedDrawingGroup _group;

        /// <summary>
        /// A null add still leaves the sheet usable for browsing groups, while every add command
        /// stays disabled.
        /// </summary>
        public ChartDrawingsSheetViewModel(Action<Common.Domain.Drawings.DrawingType> add = null)
        {
            _add = add;
            // Group commands only change the selected group, which starts at Lines, the enum's
            // first value.
            IMobileCommand Select(SelectedDrawingGroup group) => new MobileCommand(() => SelectedDrawingGroup = group);
            SelectLinesGroupCommand = Select(SelectedDrawingGroup.Lines);
            SelectFiguresGroupCommand = Select(SelectedDrawingGroup.Figures);
            SelectFibonacciGroupCommand = Select(SelectedDrawingGroup.Fibonacci);
            SelectPriceAdvisorsGroupCommand = Select(SelectedDrawingGroup.PriceAdvisors);
            SelectIconsGroupCommand = Select(SelectedDrawingGroup.Icons);
        }

        public SelectedDrawingGroup SelectedDrawingGroup
        {
            get => _group;
            private set => SetProperty(ref _group, value);
        }

        public IMobileCommand SelectLinesGroupCommand { get; }
        public IMobileCommand SelectFiguresGroupCommand { get; }
        public IMobileCommand SelectFibonacciGroupCommand { get; }
        public IMobileCommand SelectPriceAdvisorsGroupCommand { get; }
        public IMobileCommand SelectIconsGroupCommand { get; }
        /// <summary>
        /// Each read of an add property builds a new command; all of them are disabled when no add
        /// action was given.
        /// </summary>
        public IMobileCommand AddArrowLineCommand => Add(Common.Domain.Drawings.DrawingType.ArrowLine);
        public IMobileCommand AddEllipseCommand => Add(Common.Domain.Drawings.DrawingType.Ellipse);
        public IMobileCommand AddEquidistantPriceChannelCommand => Add(Common.Domain.Drawings.DrawingType.EquidistantPriceChannel);
        public IMobileCommand AddFibonacciArcCommand => Add(Common.Domain.Drawings.DrawingType.FibonacciArc);
        public IMobileCommand AddFibonacciExpansionCommand => Add(Common.Domain.Drawings.DrawingType.FibonacciExpansion);
        public IMobileCommand AddFibonacciFanCommand => Add(Common.Domain.Drawings.DrawingType.FibonacciFan);
        public IMobileCommand AddFibonacciRetracementCommand => Add(Common.Domain.Drawings.DrawingType.FibonacciRetracement);
        public IMobileCommand AddFibonacciTimezonesCommand => Add(Common.Domain.Drawings.DrawingType.FibonacciTimezones);
        public IMobileCommand AddHorizontalLineCommand => Add(Common.Domain.Drawings.DrawingType.HorizontalLine);
        public IMobileCommand AddPitchforkAndrewsCommand => Add(Common.Domain.Drawings.DrawingType.PitchforkAndrews);
        public IMobileCommand AddPitchforkModifiedSchiffCommand => Add(Common.Domain.Drawings.DrawingType.PitchforkModifiedSchiff);
        public IMobileCommand AddPitchforkSchiffCommand => Add(Common.Domain.Drawings.DrawingType.PitchforkSchiff);
        public IMobileCommand AddRayCommand => Add(Common.Domain.Drawings.DrawingType.Ray);
        public IMobileCommand AddRectangleCommand => Add(Common.Domain.Drawings.DrawingType.Rectangle);
        public IMobileCommand AddTextCommand => Add(Common.Domain.Drawings.DrawingType.Text);
        public IMobileCommand AddTrendLineCommand => Add(Common.Domain.Drawings.DrawingType.TrendLine);
        public IMobileCommand AddTriangleCommand => Add(Common.Domain.Drawings.DrawingType.Triangle);
        public IMobileCommand AddVerticalLineCommand => Add(Common.Domain.Drawings.DrawingType.VerticalLine);

        private IMobileCommand Add(Common.Domain.Drawings.DrawingType type) => new MobileCommand(() => _add?.Invoke(type), () => _add != null);
    }
}
