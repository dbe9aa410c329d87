/*
 * Declares the contracts the phone's full-screen chart is bound through: the screen itself, the
 * tools panel and its per-selection panels, the bottom sheet with one view model per sheet kind,
 * the alert strip, and the drawing group choice. PhoneFullScreenChartViewModel implements the
 * screen, tools panel, sheet, main tools, crosshair tools and alerts interfaces on one object. The
 * drawing, order, position and price alert panels come from separate objects it holds.
 */
using System.Collections;
using System.ComponentModel;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart on a phone: the chart, the connection banner, the tools panel under it,
    /// the sheet (bottom panel) and the alerts over it, and the way back.
    /// </summary>
    public interface IPhoneFullScreenChartViewModel : Base.INavigatableViewModel
    {
        /// <summary>
        /// Defaults to a fixed Connected value when the screen is built without a status source.
        /// </summary>
        IValueViewModel<Controls.ActionBar.ConnectionStatusType> ConnectionStatusViewModel { get; }

        IChartViewModel ChartViewModel { get; }

        /// <summary>
        /// Back first clears a label picked on the chart; only when no label is picked does it
        /// leave the screen.
        /// </summary>
        IMobileCommand BackCommand { get; }

        IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

        IChartSheetViewModel ChartSheetViewModel { get; }

        IChartAlertsPanelViewModel ChartAlertsPanelViewModel { get; }
    }

    /// <summary>Which tools panel shows, and each panel.</summary>
    public interface IChartToolsPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at Main and changes with the crosshair, the picked drawing and the label picked
        /// on the chart.
        /// </summary>
        SelectedToolsPanel SelectedToolsPanel { get; }

        IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; }

        IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; }

        IChartDrawingToolsPanelViewModel ChartDrawingToolsPanelViewModel { get; }

        IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; }

        IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; }

        IChartPriceAlertsToolsPanelViewModel ChartPriceAlertsToolsPanelViewModel { get; }
    }

    /// <summary>The sheet that shows (None: the symbol's trade sheet) and the view model of each sheet.</summary>
    public interface IChartSheetViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// None shows the symbol's trade sheet; every real change also calls OnSheetChanged on the
        /// drawing tools and on the price alerts.
        /// </summary>
        ChartSheetKind SelectedSheet { get; }

        IMobileCommand HideCommand { get; }

        IChartSymbolTradeSheetViewModel SymbolTradeSheetViewModel { get; }

        IChartPlotTypeSheetViewModel PlotTypeSheetViewModel { get; }

        IChartFramePeriodSheetViewModel FramePeriodSheetViewModel { get; }

        IChartDrawingsSheetViewModel DrawingsSheetViewModel { get; }

        IChartOptionsSheetViewModel OptionsSheetViewModel { get; }

        IndicatorList.Menu.IChartIndicatorSheetViewModel IndicatorSheetViewModel { get; }

        PriceAlerts.IChartEditPriceAlertSheetViewModel EditPriceAlertSheetViewModel { get; }

        PriceAlerts.IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheetViewModel { get; }

        Targets.TradingCentral.ChartSheet.ITradingCentralChartTargetSheetViewModel TradingCentralTargetSheetViewModel { get; }

        /// <summary>
        /// Both Bbsp target sheets are always null on the phone screen.
        /// </summary>
        Targets.Bbsp.ChartSheets.IBbspTargetChartSheetViewModel<Targets.Bbsp.ChartSheets.Neutral.IBbspNeutralTargetChartSheetContentViewModel> BbspNeutralTargetSheetViewModel { get; }

        Targets.Bbsp.ChartSheets.IBbspTargetChartSheetViewModel<Targets.Bbsp.ChartSheets.LongShort.IBbspLongShortTargetChartSheetContentViewModel> BbspLongShortTargetSheetViewModel { get; }

        /// <summary>
        /// The four drawing sheets come from the drawing tools and are null without them; their
        /// changes are relayed under these property names.
        /// </summary>
        Sheet.DrawingDetails.IDrawingDetailsSheetViewModel DrawingDetailsSheetViewModel { get; }

        Sheet.DrawingDetails.IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheetViewModel { get; }

        Sheet.DrawingDetails.IDrawingLevelsSheetViewModel DrawingLevelsSheetViewModel { get; }

        Sheet.DrawingDetails.IPriceTimeLevelsSheetViewModel PriceTimeLevelsSheetViewModel { get; }

    }
}

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    /// <summary>The icon of a chart alert.</summary>
    public enum ChartAlertMessageIcon
    {
        /// <summary>
        /// Only Warning is used by the phone screen, for trade refusals.
        /// </summary>
        Warning,
        NewBarCloseTime,
        PreviousBarCandlestick
    }

    /// <summary>A message over the chart (a warning, the time to the bar's close...) that the user can hide.</summary>
    public interface IChartAlertsPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// True while the trades helper holds a refusal text; false when there is no trades helper.
        /// </summary>
        bool IsVisible { get; }

        string Title { get; }

        ChartAlertMessageIcon Icon { get; }

        /// <summary>
        /// Clears the refusal, which hides the alert; disabled when there is no trades helper.
        /// </summary>
        IMobileCommand HideAlertCommand { get; }
    }
}

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>The main tools: period, plot type, indicators, order, drawings, crosshair and settings; a long tap opens the sheet.</summary>
    public interface IChartMainToolsPanelViewModel : INotifyPropertyChanged
    {
        ChartFramePeriod ChartFramePeriod { get; }

        ChartPlotType ChartPlotType { get; }

        /// <summary>
        /// The open sheet; a tap on the tool of this sheet closes it again.
        /// </summary>
        ChartSheetKind SelectedSheet { get; }

        /// <summary>
        /// Each tool has a short and a long tap. On the phone the long tap runs the same command
        /// object as the short tap, except for the period, whose long tap opens all periods and is
        /// disabled when that action is missing.
        /// </summary>
        IMobileCommand ChartFramePeriodShortTapCommand { get; }
        IMobileCommand ChartFramePeriodLongTapCommand { get; }
        IMobileCommand PlotTypeShortTapCommand { get; }
        IMobileCommand PlotTypeLongTapCommand { get; }
        IMobileCommand IndicatorShortTapCommand { get; }
        IMobileCommand IndicatorLongTapCommand { get; }
        /// <summary>
        /// The order tool opens no sheet of its own: its tap sets the sheet to None, which shows
        /// the trade sheet.
        /// </summary>
        IMobileCommand OrderShortTapCommand { get; }
        IMobileCommand OrderLongTapCommand { get; }
        IMobileCommand DrawingShortTapCommand { get; }
        IMobileCommand DrawingLongTapCommand { get; }
        /// <summary>
        /// The crosshair tool closes any sheet, switches the tools panel to the crosshair panel and
        /// puts the chart in crosshair mode.
        /// </summary>
        IMobileCommand CrosshairShortTapCommand { get; }
        IMobileCommand CrosshairLongTapCommand { get; }
        IMobileCommand SettingsShortTapCommand { get; }
        IMobileCommand SettingsLongTapCommand { get; }
    }

    /// <summary>The crosshair's tools: distance measure on and off, and what it measures.</summary>
    public interface IChartCrosshairToolsPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Off on entry; turning it off also deactivates the measure crosshair.
        /// </summary>
        bool IsDistanceMeasureActive { get; }
        /// <summary>
        /// Both strings are null unless measuring is on and both the prime and measure crosshairs
        /// are active.
        /// </summary>
        string PeriodDistanceString { get; }
        string PipsOrPointsString { get; }
        /// <summary>
        /// Leaves crosshair mode, returns to the main panel, and turns off both measuring and the
        /// prime crosshair.
        /// </summary>
        IMobileCommand TurnOffCommand { get; }
        IMobileCommand TurnOnDistanceMeasureCommand { get; }
        IMobileCommand TurnOffDistanceMeasureCommand { get; }
    }

    /// <summary>The tools of the selected drawing.</summary>
    public interface IChartDrawingToolsPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Served by the drawing tools object; the phone screen shows this panel while a drawing is
        /// picked and the panel in view is Main or Drawing.
        /// </summary>
        bool CanRotateClockwise { get; }
        bool CanRotateCounterclockwise { get; }
        bool IsCoordinatesEditingEnabled { get; }
        bool IsDrawingCoordinatesSheetOpen { get; }
        bool IsDrawingEditorSheetOpen { get; }
        bool IsDrawingLevelsSheetOpen { get; }
        bool IsDrawingLevelsVisible { get; }
        bool IsLocked { get; }
        bool IsPriceAlertCreationSheetOpened { get; }
        IMobileCommand CreatePriceAlertCommand { get; }
        IMobileCommand DuplicateCommand { get; }
        IMobileCommand EditCommand { get; }
        IMobileCommand OpenDrawingCoordinatesSheetCommand { get; }
        IMobileCommand OpenDrawingEditorSheetCommand { get; }
        IMobileCommand OpenDrawingLevelsSheetCommand { get; }
        IMobileCommand OpenPriceAlertScreenCommand { get; }
        IMobileCommand RemoveCommand { get; }
        IMobileCommand RotateClockwiseCommand { get; }
        IMobileCommand RotateCounterclockwiseCommand { get; }
        IMobileCommand ToggleLockCommand { get; }
    }

    /// <summary>The tools of the selected pending order.</summary>
    public interface IChartOrderToolsPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The order and position panels are served by the trades helper and are null when the
        /// screen has none.
        /// </summary>
        bool IsShareVisible { get; }
        IMobileCommand CancelCommand { get; }
        IMobileCommand EditCommand { get; }
        IMobileCommand ShareCommand { get; }
    }

    /// <summary>The tools of the selected position.</summary>
    public interface IChartPositionToolsPanelViewModel : INotifyPropertyChanged
    {
        bool IsShareVisible { get; }
        IMobileCommand CloseSingleTapCommand { get; }
        IMobileCommand CloseDoubleTapCommand { get; }
        IMobileCommand DoubleCommand { get; }
        IMobileCommand EditCommand { get; }
        IMobileCommand ReverseCommand { get; }
        IMobileCommand ShareCommand { get; }
    }

    /// <summary>The tools of the selected price alert.</summary>
    public interface IChartPriceAlertsToolsPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Served by the price alerts helper; shown while an alert label is picked on the chart.
        /// </summary>
        bool IsEditButtonSelected { get; }
        IMobileCommand DuplicateCommand { get; }
        IMobileCommand EditCommand { get; }
        IMobileCommand RemoveCommand { get; }
    }
}

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>The drawing groups of the drawings sheet.</summary>
    public enum SelectedDrawingGroup
    {
        /// <summary>
        /// Lines is the first value, so a new drawings sheet starts on the Lines group.
        /// </summary>
        Lines,
        Figures,
        Fibonacci,
        PriceAdvisors,
        Icons
    }

    /// <summary>The symbol's trade panel under the chart (the sheet shown when no other is).</summary>
    public interface IChartSymbolTradeSheetViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Can be null, since the phone screen takes it as an optional constructor argument.
        /// </summary>
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }
    }

    /// <summary>The plot types to pick from.</summary>
    public interface IChartPlotTypeSheetViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Read live from the chart's plot type view model.
        /// </summary>
        ChartPlotType SelectedChartPlotType { get; }
        /// <summary>
        /// Each command sets its plot type, refreshes the selection and closes the sheet.
        /// </summary>
        IMobileCommand SetBarsCommand { get; }
        IMobileCommand SetCandleSticksCommand { get; }
        IMobileCommand SetLineCommand { get; }
        IMobileCommand SetDotsCommand { get; }
        IMobileCommand SetAreaCommand { get; }
    }

    /// <summary>The favourite periods to pick from, and a footer that opens all periods.</summary>
    public interface IChartFramePeriodSheetViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Favourite period items come first, in the given order, then an optional footer; the two
        /// kinds share no base, so a view has to tell them apart by interface.
        /// </summary>
        IEnumerable Items { get; }
    }

    public interface IFavoriteChartFramePeriodViewModel : INotifyPropertyChanged
    {
        string Title { get; }
        /// <summary>
        /// True when the chart's current period equals this item's; refreshed whenever the chart's
        /// period changes.
        /// </summary>
        bool IsSelected { get; }
        IMobileCommand ClickCommand { get; }
    }

    public interface IChartFramePeriodFooterViewModel
    {
        /// <summary>
        /// Closes the sheet, then opens all periods.
        /// </summary>
        IMobileCommand ClickCommand { get; }
    }

    /// <summary>The drawings to add, by group.</summary>
    public interface IChartDrawingsSheetViewModel : INotifyPropertyChanged
    {
        SelectedDrawingGroup SelectedDrawingGroup { get; }
        IMobileCommand SelectLinesGroupCommand { get; }
        IMobileCommand SelectFiguresGroupCommand { get; }
        IMobileCommand SelectFibonacciGroupCommand { get; }
        IMobileCommand SelectPriceAdvisorsGroupCommand { get; }
        IMobileCommand SelectIconsGroupCommand { get; }
        /// <summary>
        /// Every add command is disabled when the sheet was built without an add action; otherwise
        /// it closes the sheet and adds a drawing of that type.
        /// </summary>
        IMobileCommand AddArrowLineCommand { get; }
        IMobileCommand AddEllipseCommand { get; }
        IMobileCommand AddEquidistantPriceChannelCommand { get; }
        IMobileCommand AddFibonacciArcCommand { get; }
        IMobileCommand AddFibonacciExpansionCommand { get; }
        IMobileCommand AddFibonacciFanCommand { get; }
        IMobileCommand AddFibonacciRetracementCommand { get; }
        IMobileCommand AddFibonacciTimezonesCommand { get; }
        IMobileCommand AddHorizontalLineCommand { get; }
        IMobileCommand AddPitchforkAndrewsCommand { get; }
        IMobileCommand AddPitchforkModifiedSchiffCommand { get; }
        IMobileCommand AddPitchforkSchiffCommand { get; }
        IMobileCommand AddRayCommand { get; }
        IMobileCommand AddRectangleCommand { get; }
        IMobileCommand AddTextCommand { get; }
        IMobileCommand AddTrendLineCommand { get; }
        IMobileCommand AddTriangleCommand { get; }
        IMobileCommand AddVerticalLineCommand { get; }
    }
}
