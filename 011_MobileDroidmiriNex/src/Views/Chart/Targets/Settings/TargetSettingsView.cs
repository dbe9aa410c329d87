/*
 * A full-screen settings fragment with one switch bound to the view model's
 * DisplayAllSupportResistances flag and a text label beside it. The base fragment calls Localize
 * to fill in the label text and CreateBindings to connect the switch's checked state to the view
 * model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.Extensions;
using static Mobile.LocalizedStrings.MobileStrings;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Settings
{
    public class TargetSettingsView : BaseFullScreenFragment<TargetSettingsViewModel>
    {
        private SwitchMaterial DisplayAllSupportResistancesSwitch => FindViewById<SwitchMaterial>(Resource.Id.DisplayAllSupportResistancesSwitch);
        
        private TextView DisplayAllSupportResistancesTextView => FindViewById<TextView>(Resource.Id.DisplayAllSupportResistancesTextView);

        protected override int LayoutId => Resource.Layout.fgment_chart_trading_central_target_settings;

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The label text comes from the statically imported localized string that shares the
            // view-model property's name, so it replaces any text set in the layout.
            DisplayAllSupportResistancesTextView.Text = DisplayAllSupportResistances;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TargetSettingsViewModel>, TargetSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
                
            bindingSet.BindChecked(DisplayAllSupportResistancesSwitch, vm => vm.DisplayAllSupportResistances);
        }
    }
}
