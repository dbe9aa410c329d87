/*
 * Shows a bound action sheet for a neutral target. The header shows the chart type, the symbol
 * title and the date-time, and a details button is bound to the header's command. The body shows a
 * resistance price and a support price, with a one-way switch for displaying all levels. Every
 * value goes through the sheet's content view model, to its header, prices or settings part.
 * Static titles for the two prices and the switch are filled in during localization rather than
 * bound. The structure mirrors the long/short sheet, except that the nested trade view is replaced
 * by the two price rows.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp;

[Register("ctrader.BbspNeutralTargetSheetView")]
public sealed class BbspNeutralTargetSheetView : BindableView<BbspNeutralTargetSheetView, IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>>
{
    public BbspNeutralTargetSheetView(Context context) : base(context, null)
    {
    }

    public BbspNeutralTargetSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;
    
    public override InflatePriority InflatePriority => InflatePriority.ActionSheet;

    protected override int LayoutId => Resource.Layout.bbsp_neutral_target_sheet;

    protected override void CreateBindings(BindingDescriptionSet<BbspNeutralTargetSheetView, IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindText(
                TargetTermTextView,
                vm => vm.ContentViewModel.HeaderViewModel.ChartType,
                BindingMode.OneWay);
            
        bindingSet.BindText(
                SymbolNameTextView,
                vm => vm.ContentViewModel.HeaderViewModel.SymbolTitle,
                BindingMode.OneWay);

        bindingSet.BindText(
                DateTimeTextView,
                vm => vm.ContentViewModel.HeaderViewModel.DateTimeString,
                BindingMode.OneWay);
            
        // Both prices arrive as ready-made text from PricesViewModel and are shown one way, with
        // no formatting done in this view.
        bindingSet.BindText(
                ResistValueTextView,
                vm => vm.ContentViewModel.PricesViewModel.ResistPrice,
                BindingMode.OneWay);
            
        bindingSet.BindText(
                SupportValueTextView,
                vm => vm.ContentViewModel.PricesViewModel.SupportPrice,
                BindingMode.OneWay); 
            
        // The switch only mirrors DisplayAllLevels. Toggling it does not update the setting
        // through this binding.
        bindingSet.BindChecked(
                DisplayAllSwitch,
                vm => vm.ContentViewModel.SettingsViewModel.DisplayAllLevels,
                BindingMode.OneWay);

        // The details button is bound to ShowDetailsCommand, both for clicks and for its enabled
        // state.
        bindingSet.BindClickAndEnability(
                ShowDetailsImageButton,
                vm => vm.ContentViewModel.HeaderViewModel.ShowDetailsCommand);
    }

    protected override void Localize()
    {
        // The base localization runs first, then the static labels that no binding touches are
        // set.
        base.Localize();
        
        // The resist and support titles are fixed strings. Only the display-all label comes from
        // MobileStrings.
        ResistTitleTextView.Text = "Resist";
        SupportTitleTextView.Text = "Support";
        DisplayAllTextView.Text = MobileStrings.DisplayAllSupportResistances;
    }

    /// <summary>
    /// Each property calls FindViewById on every access. The header ids match those used by the
    /// long/short sheet, so both layouts must keep them.
    /// </summary>
    private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.tv_target_term);
    private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.tv_symbol_name);
    private TextView DateTimeTextView => FindViewById<TextView>(Resource.Id.tv_target_data_time);
    private TextView ResistTitleTextView => FindViewById<TextView>(Resource.Id.tv_resist_title);
    private TextView SupportTitleTextView => FindViewById<TextView>(Resource.Id.tv_support_title);
    /// <summary>
    /// The value fields are separate from the title fields above: titles are set in Localize, and
    /// values are bound to PricesViewModel.
    /// </summary>
    private TextView ResistValueTextView => FindViewById<TextView>(Resource.Id.tv_target_resist);
    private TextView SupportValueTextView => FindViewById<TextView>(Resource.Id.tv_target_support);
    private TextView DisplayAllTextView => FindViewById<TextView>(Resource.Id.tv_display_all);
    /// <summary>
    /// The switch is looked up as SwitchMaterial, so the layout must declare that widget type under
    /// switch_display_all.
    /// </summary>
    private Google.Android.Material.SwitchMaterial.SwitchMaterial DisplayAllSwitch => FindViewById<Google.Android.Material.SwitchMaterial.SwitchMaterial>(Resource.Id.switch_display_all);
    private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.ibtn_show_trades_info_details);
}
