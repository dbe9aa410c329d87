/*
 * Shows a bound action sheet for a long/short target. Its header shows the chart type, the symbol
 * title and the date-time, and it has a details button. Below that sit a nested trade view and a
 * switch for displaying all support and resistance levels. The sheet's view model wraps a content
 * view model, and each binding reaches through it to the header, trade or settings part. The
 * switch label is the only text set in code. It is filled during localization, while every other
 * value comes from bindings.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp;

[Register("ctrader.BbspLongShortTargetSheetView")]
public sealed class BbspLongShortTargetSheetView : BindableView<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>>
{
    public BbspLongShortTargetSheetView(Context context) : base(context, null)
    {
    }

    public BbspLongShortTargetSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;
    
    public override InflatePriority InflatePriority => InflatePriority.ActionSheet;

    protected override int LayoutId => Resource.Layout.bbsp_long_short_target_sheet;

    protected override void CreateBindings(BindingDescriptionSet<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The details button is bound to the header's ShowDetailsCommand, both for clicks and for
        // its enabled state.
        bindingSet.BindClickAndEnability(
            ShowDetailsImageButton,
            vm => vm.ContentViewModel.HeaderViewModel.ShowDetailsCommand);

        bindingSet.BindText(
            TargetTermTextView,
            vm => vm.ContentViewModel.HeaderViewModel.ChartType,
            BindingMode.OneWay);

        // The view field named for symbol and price shows only SymbolTitle. Any price appears only
        // if that string contains it.
        bindingSet.BindText(
            SymbolNameAndTargetPriceTextView,
            vm => vm.ContentViewModel.HeaderViewModel.SymbolTitle,
            BindingMode.OneWay);

        bindingSet.BindText(
            UserDateTimeTextView,
            vm => vm.ContentViewModel.HeaderViewModel.DateTimeString,
            BindingMode.OneWay);

        // The nested trade view takes TradeViewModel as its own data context, so the bindings
        // inside it resolve against that view model.
        bindingSet.BindDataContext(
                TargetTradeView,
                vm => vm.ContentViewModel.TradeViewModel);
        
        // The switch is one way. It reflects DisplayAllLevels, but toggling it does not write the
        // value back through this binding.
        bindingSet.BindChecked(
                DisplayAllSwitch,
                vm => vm.ContentViewModel.SettingsViewModel.DisplayAllLevels,
                BindingMode.OneWay);
    }

    protected override void Localize()
    {
        base.Localize();
        
        // This label does not depend on the view model, so it is set once here from MobileStrings
        // instead of being bound.
        DisplayAllTextView.Text = MobileStrings.DisplayAllSupportResistances;
    }

    /// <summary>
    /// These lookups run FindViewById on every access. The header ids tv_target_term,
    /// tv_symbol_name and tv_target_data_time are also used by the neutral sheet's layout.
    /// </summary>
    private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.tv_target_term);
    private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.tv_symbol_name);
    private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.tv_target_data_time);
    private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.ibtn_show_trades_info_details);
    /// <summary>
    /// The trade view is a custom view found in the inflated layout. It must be of type
    /// TargetTradeView, because the generic FindViewById is given that type.
    /// </summary>
    private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.view_bbsp_target_sheet_target_trade);
    
    private TextView DisplayAllTextView => FindViewById<TextView>(Resource.Id.tv_display_all);
    private Google.Android.Material.SwitchMaterial.SwitchMaterial DisplayAllSwitch =>
        FindViewById<Google.Android.Material.SwitchMaterial.SwitchMaterial>(Resource.Id.switch_display_all);
}
