/*
 * A bindable Android view that hosts every full-screen chart sheet as a child view and keeps at
 * most one of them visible, following the view model's selected sheet kind. Bindings give each
 * child its own sub-view-model and feed the selection into SelectedChartSheet, whose setter drives
 * the visibility update. Before a sheet is shown it is inflated on demand. Visibility changes use
 * the layout's transition only when the phone full-screen chart is on top of the back stack;
 * otherwise the transition is removed for the update. Tapping the gray backdrop runs the view
 * model's hide command.
 */
using System.Linq;
using Android.Content;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets;
using Mobile.Droid.miriNex.Views.Controls;
using Android.Util;
using Android.Views;
using Core.Framework.Extension;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using AndroidX.ConstraintLayout.Widget;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation.BackStack;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart;

/// <summary>
/// Registers the Java-side class name, so layout XML can refer to this view as
/// mirinex.ChartSheetView.
/// </summary>
[Android.Runtime.Register("mirinex.ChartSheetView")]
public sealed class ChartSheetView(Context context, IAttributeSet? attributeSet) : BindableView<ChartSheetView, IChartSheetViewModel>(context, attributeSet)
{
    /// <summary>
    /// Backing value for SelectedChartSheet; it starts as null, so a first binding update of null
    /// changes nothing and the layout's initial visibilities stay as inflated.
    /// </summary>
    private ChartSheetKind? _selectedChartSheet;

    /// <summary>
    /// Constructor for creating the view from code without XML attributes.
    /// </summary>
    public ChartSheetView(Context context) : this(context, null)
    {
    }

    /// <summary>
    /// Each child property runs FindViewById again on every access and yields null while the layout
    /// is not inflated or the id is absent.
    /// </summary>
    private ChartSymbolTradeSheetView? ChartSymbolTradeSheetView => FindViewById<ChartSymbolTradeSheetView>(Resource.Id.ChartSymbolTradeSheetView);

    private TradingCentralChartTargetSheetView? TradingCentralChartTargetSheetView =>
        FindViewById<TradingCentralChartTargetSheetView>(Resource.Id.TradingCentralChartTargetSheet);

    private BbspNeutralTargetSheetView? BbspNeutralTargetSheetView => FindViewById<BbspNeutralTargetSheetView>(Resource.Id.BbspNeutralTargetSheet);

    private BbspLongShortTargetSheetView? BbspLongShortTargetSheetView => FindViewById<BbspLongShortTargetSheetView>(Resource.Id.BbspLongShortTargetSheet);

    private ChartPlotTypeSheetView? ChartPlotTypeSheetView => FindViewById<ChartPlotTypeSheetView>(Resource.Id.ChartPlotTypeSheetView);

    private ChartFramePeriodSheetView? ChartFramePeriodSheetView => FindViewById<ChartFramePeriodSheetView>(Resource.Id.ChartFramePeriodSheetView);

    private ChartDrawingsSheetView? ChartDrawingsSheetView => FindViewById<ChartDrawingsSheetView>(Resource.Id.ChartDrawingsSheetView);

    private ChartOptionsSheetView? ChartOptionsSheetView => FindViewById<ChartOptionsSheetView>(Resource.Id.ChartOptionsSheetView);

    private ChartIndicatorSheetView? ChartIndicatorSheetView => FindViewById<ChartIndicatorSheetView>(Resource.Id.ChartIndicatorSheetView);

    private ChartEditPriceAlertSheetView? ChartEditPriceAlertSheetView => FindViewById<ChartEditPriceAlertSheetView>(Resource.Id.ChartEditPriceAlertSheetView);

    private ChartCreatePriceAlertSheetView? ChartCreatePriceAlertSheetView => FindViewById<ChartCreatePriceAlertSheetView>(Resource.Id.ChartCreatePriceAlertSheetView);

    /// <summary>
    /// Backdrop behind an open sheet; its click and enabled state are bound to HideCommand.
    /// </summary>
    private View? TransparentGrayArea => FindViewById<View>(Resource.Id.TransparentGrayArea);
    
    /// <summary>
    /// Container whose LayoutTransition animates sheet visibility changes;
    /// SetVisibilityOfSheetsWithoutAnimation switches it off temporarily.
    /// </summary>
    private ConstraintLayout? ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.ConstraintLayout);

    private FullScreenChartDrawingDetailsSheetView? FullScreenChartDrawingDetailsSheetView => FindViewById<FullScreenChartDrawingDetailsSheetView>(Resource.Id.FullScreenChartDrawingDetailsSheetView);
    
    private FullScreenChartDrawingCoordinatesSheetView? FullScreenChartDrawingCoordinatesSheetView => FindViewById<FullScreenChartDrawingCoordinatesSheetView>(Resource.Id.FullScreenChartDrawingCoordinatesSheetView);

    private FullScreenChartDrawingLevelsSheetView? FullScreenChartDrawingLevelsSheetView => FindViewById<FullScreenChartDrawingLevelsSheetView>(Resource.Id.FullScreenChartDrawingLevelsSheetView);
    
    private FullScreenChartPriceTimeLevelsSheetView? FullScreenChartPriceTimeLevelsSheetView => FindViewById<FullScreenChartPriceTimeLevelsSheetView>(Resource.Id.FullScreenChartPriceTimeLevelsSheetView);


    /// <summary>
    /// Written through the binding to the view model's SelectedSheet rather than called directly.
    /// </summary>
    [UsedImplicitly]
    public ChartSheetKind? SelectedChartSheet
    {
        get => _selectedChartSheet;
        set
        {
            // Skips repeated values so the same selection does not trigger another visibility pass
            // or animation.
            if (_selectedChartSheet == value)
                return;

            _selectedChartSheet = value;

            // The field is stored before the update, so if the children are not yet available the
            // new value is still kept, and setting the same value again later returns at the guard
            // above.
            UpdateVisibilityOfChildViews(value);
        }
    }

    protected override int LayoutId => Resource.Layout.ChartSheetView;

    protected override void CreateBindings(BindingDescriptionSet<ChartSheetView, IChartSheetViewModel> bindingSet)
    {
        // Base bindings are created first, then the child data contexts and the selection binding
        // are added.
        base.CreateBindings(bindingSet);

        // Every sheet view gets its own sub-view-model as data context. After that, the selected
        // sheet kind is bound to this view, and the backdrop's click and enabled state are bound
        // to HideCommand.
        bindingSet
            .BindDataContext(ChartSymbolTradeSheetView, vm => vm.SymbolTradeSheetViewModel)
            .BindDataContext(TradingCentralChartTargetSheetView, vm => vm.TradingCentralTargetSheetViewModel)
            .BindDataContext(BbspNeutralTargetSheetView, vm => vm.BbspNeutralTargetSheetViewModel)
            .BindDataContext(BbspLongShortTargetSheetView, vm => vm.BbspLongShortTargetSheetViewModel)
            .BindDataContext(ChartPlotTypeSheetView, vm => vm.PlotTypeSheetViewModel)
            .BindDataContext(ChartFramePeriodSheetView, vm => vm.FramePeriodSheetViewModel)
            .BindDataContext(ChartDrawingsSheetView, vm => vm.DrawingsSheetViewModel)
            .BindDataContext(ChartOptionsSheetView, vm => vm.OptionsSheetViewModel)
            .BindDataContext(ChartIndicatorSheetView, vm => vm.IndicatorSheetViewModel)
            .BindDataContext(ChartEditPriceAlertSheetView, vm => vm.EditPriceAlertSheetViewModel)
            .BindDataContext(ChartCreatePriceAlertSheetView, vm => vm.CreatePriceAlertSheetViewModel)
            .BindDataContext(FullScreenChartDrawingDetailsSheetView, vm => vm.DrawingDetailsSheetViewModel)
            .BindDataContext(FullScreenChartDrawingCoordinatesSheetView, vm => vm.DrawingCoordinatesSheetViewModel)
            .BindDataContext(FullScreenChartDrawingLevelsSheetView, vm => vm.DrawingLevelsSheetViewModel)
            .BindDataContext(FullScreenChartPriceTimeLevelsSheetView, vm => vm.PriceTimeLevelsSheetViewModel)
            
            .BindProperty(this, v => v.SelectedChartSheet, vm => vm.SelectedSheet)
            .BindClickAndEnability(TransparentGrayArea, vm => vm.HideCommand);
    }

    /// <summary>
    /// Applies a selection to the children, choosing whether the change animates.
    /// </summary>
    private void UpdateVisibilityOfChildViews(ChartSheetKind? chartSheetKind)
    {
        // Precondition: all child views and the container must resolve; if any is missing the
        // method returns with no visibility change.
        if (ChartSymbolTradeSheetView == null ||
            TradingCentralChartTargetSheetView == null ||
            ChartPlotTypeSheetView == null ||
            TransparentGrayArea == null ||
            ChartFramePeriodSheetView == null ||
            ChartOptionsSheetView == null ||
            BbspNeutralTargetSheetView == null ||
            ChartIndicatorSheetView == null ||
            ChartDrawingsSheetView == null ||
            ChartEditPriceAlertSheetView == null ||
            ConstraintLayout == null ||
            BbspLongShortTargetSheetView == null ||
            ChartCreatePriceAlertSheetView == null || 
            FullScreenChartDrawingDetailsSheetView == null ||
            FullScreenChartDrawingCoordinatesSheetView == null ||
            FullScreenChartDrawingLevelsSheetView == null ||
            FullScreenChartPriceTimeLevelsSheetView == null)
            return;
        
        // Looks up the UI back stack through the application resolver. The animated path is used
        // only when the last entry's view model type is PhoneFullScreenChartViewModel; an empty
        // back stack gives null from LastOrDefault and takes the non-animated path.
        if (Core.Framework.Extension.Application.Resolver.Instance.Resolve<IUIThreadBackStack>().BackStack.LastOrDefault()?.ViewModelType == typeof(PhoneFullScreenChartViewModel))
        {
            SetVisibilityOfSheets(chartSheetKind);
        }
        else
        {
            SetVisibilityOfSheetsWithoutAnimation(chartSheetKind);
        }
    }

    /// <summary>
    /// Runs the same visibility update with the container's layout transition removed, so sheets
    /// switch at once.
    /// </summary>
    private void SetVisibilityOfSheetsWithoutAnimation(ChartSheetKind? chartSheetKind)
    {
        // The null-forgiving operator relies on the null check in UpdateVisibilityOfChildViews,
        // which is this method's only caller.
        var oldAnimationState = ConstraintLayout!.LayoutTransition;
        ConstraintLayout.LayoutTransition = null;
        
        SetVisibilityOfSheets(chartSheetKind);
        
        // The saved transition is put back so later updates on the animated path still animate.
        ConstraintLayout.LayoutTransition = oldAnimationState;
    }

    /// <summary>
    /// Shows the sheet that matches the kind and hides every other one.
    /// </summary>
    private void SetVisibilityOfSheets(ChartSheetKind? chartSheetKind)
    {
        // Inflates the target sheet's content before it becomes visible. A null or unmapped kind
        // inflates nothing, and other sheets are not deflated here.
        GetViewByKind(chartSheetKind)?.InflateOnDemand();
        
        // None maps to the symbol trade sheet, so that sheet shows when no specific sheet is
        // chosen. For example, kind Options sets only ChartOptionsSheetView from true, and every
        // other sheet from false; kind null sets all of them from false.
        ChartSymbolTradeSheetView!.Visibility = (chartSheetKind == ChartSheetKind.None).ToViewState();
        TradingCentralChartTargetSheetView!.Visibility = (chartSheetKind == ChartSheetKind.TradingCentral).ToViewState();
        BbspNeutralTargetSheetView!.Visibility = (chartSheetKind == ChartSheetKind.BbspNeutral).ToViewState();
        BbspLongShortTargetSheetView!.Visibility = (chartSheetKind == ChartSheetKind.BbspLongShort).ToViewState();
        ChartPlotTypeSheetView!.Visibility = (chartSheetKind == ChartSheetKind.PlotType).ToViewState();
        ChartFramePeriodSheetView!.Visibility = (chartSheetKind == ChartSheetKind.FramePeriod).ToViewState();
        ChartOptionsSheetView!.Visibility = (chartSheetKind == ChartSheetKind.Options).ToViewState();
        ChartDrawingsSheetView!.Visibility = (chartSheetKind == ChartSheetKind.Drawings).ToViewState();
        ChartIndicatorSheetView!.Visibility = (chartSheetKind == ChartSheetKind.Indicator).ToViewState();
        ChartEditPriceAlertSheetView!.Visibility = (chartSheetKind == ChartSheetKind.EditPriceAlert).ToViewState();
        ChartCreatePriceAlertSheetView!.Visibility = (chartSheetKind == ChartSheetKind.CreatePriceAlert).ToViewState();
        FullScreenChartDrawingDetailsSheetView!.Visibility = (chartSheetKind == ChartSheetKind.DrawingDetailsSheet).ToViewState();
        FullScreenChartDrawingCoordinatesSheetView!.Visibility = (chartSheetKind == ChartSheetKind.DrawingCoordinatesSheet).ToViewState();
        FullScreenChartDrawingLevelsSheetView!.Visibility = (chartSheetKind == ChartSheetKind.DrawingLevelsSheet).ToViewState();
        FullScreenChartPriceTimeLevelsSheetView!.Visibility = (chartSheetKind == ChartSheetKind.PriceTimeLevelsSheet).ToViewState();

        // The backdrop shows only for a real sheet. Null and None both hide it, so the symbol
        // trade sheet under None appears without the gray overlay.
        TransparentGrayArea!.Visibility = (chartSheetKind != null && chartSheetKind != ChartSheetKind.None).ToViewState();
    }

    /// <summary>
    /// Maps each kind to the child that implements IInflateOnDemand, mirroring the visibility
    /// assignments above. A new kind needs an entry here, a visibility line, a binding and a null
    /// check. Any kind not listed returns null, so nothing is inflated.
    /// </summary>
    private IInflateOnDemand? GetViewByKind(ChartSheetKind? chartSheetKind) =>
        chartSheetKind switch
        {
            ChartSheetKind.None => ChartSymbolTradeSheetView,
            ChartSheetKind.TradingCentral => TradingCentralChartTargetSheetView,
            ChartSheetKind.BbspNeutral => BbspNeutralTargetSheetView,
            ChartSheetKind.BbspLongShort => BbspLongShortTargetSheetView,
            ChartSheetKind.PlotType => ChartPlotTypeSheetView,
            ChartSheetKind.FramePeriod => ChartFramePeriodSheetView,
            ChartSheetKind.Options => ChartOptionsSheetView,
            ChartSheetKind.Indicator => ChartIndicatorSheetView,
            ChartSheetKind.Drawings => ChartDrawingsSheetView,
            ChartSheetKind.EditPriceAlert => ChartEditPriceAlertSheetView,
            ChartSheetKind.CreatePriceAlert => ChartCreatePriceAlertSheetView,
            ChartSheetKind.DrawingDetailsSheet => FullScreenChartDrawingDetailsSheetView,
            ChartSheetKind.DrawingCoordinatesSheet => FullScreenChartDrawingCoordinatesSheetView,
            ChartSheetKind.DrawingLevelsSheet => FullScreenChartDrawingLevelsSheetView,
            ChartSheetKind.PriceTimeLevelsSheet => FullScreenChartPriceTimeLevelsSheetView,
            _ => null
        };
}
