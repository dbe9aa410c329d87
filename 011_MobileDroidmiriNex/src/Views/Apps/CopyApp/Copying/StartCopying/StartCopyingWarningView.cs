/*
 * A full-screen fragment in which the user works through five disclaimer checkboxes before
 * continuing. Each checkbox's checked state is bound to a CheckboxN flag on the view model.
 * Tapping the label beside a checkbox runs the matching ToggleCheckboxN, so the whole row responds
 * to taps. The header and the fifth disclaimer are built from the bound strategy and broker names,
 * while disclaimers one to four are fixed localized text set in Localize. The bottom button takes
 * its title from StickyButtonTitle and both its click and its enabled state from
 * StickyButtonCommand, so the view model decides when the user can go on.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying
{
    public sealed class StartCopyingWarningView : BaseFullScreenFragment<IStartCopyingWarningPageViewModel>
    {
        /// <summary>
        /// The cb_rules_N and tv_rules_N ids pair each checkbox with its label; every accessor
        /// looks its view up again on each access.
        /// </summary>
        private CompoundButton Checkbox1 => FindViewById<CompoundButton>(Resource.Id.cb_rules_1);
        private CompoundButton Checkbox2 => FindViewById<CompoundButton>(Resource.Id.cb_rules_2);
        private CompoundButton Checkbox3 => FindViewById<CompoundButton>(Resource.Id.cb_rules_3);
        private CompoundButton Checkbox4 => FindViewById<CompoundButton>(Resource.Id.cb_rules_4);
        private CompoundButton Checkbox5 => FindViewById<CompoundButton>(Resource.Id.cb_rules_5);
        private MaterialButton StickyButton => FindViewById<MaterialButton>(Resource.Id.btn_next);
        private TextView DisclaimerHeader => FindViewById<TextView>(Resource.Id.tv_disclaimer_header);
        private TextView Checkbox1TextView => FindViewById<TextView>(Resource.Id.tv_rules_1);
        private TextView Checkbox2TextView => FindViewById<TextView>(Resource.Id.tv_rules_2);
        private TextView Checkbox3TextView => FindViewById<TextView>(Resource.Id.tv_rules_3);
        private TextView Checkbox4TextView => FindViewById<TextView>(Resource.Id.tv_rules_4);
        private TextView Checkbox5TextView => FindViewById<TextView>(Resource.Id.tv_rules_5);

        protected override int LayoutId => Resource.Layout.start_copying_warnings;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStartCopyingWarningPageViewModel>, IStartCopyingWarningPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Label taps go through the view model's toggle instead of setting the CompoundButton
            // directly, so each checkbox and its label share one state, the bound CheckboxN flag.
            bindingSet
                .BindChecked(Checkbox1, vm => vm.Checkbox1)
                .BindClick(Checkbox1TextView, vm => vm.ToggleCheckbox1)
                .BindChecked(Checkbox2, vm => vm.Checkbox2)
                .BindClick(Checkbox2TextView, vm => vm.ToggleCheckbox2)
                .BindChecked(Checkbox3, vm => vm.Checkbox3)
                .BindClick(Checkbox3TextView, vm => vm.ToggleCheckbox3)
                .BindChecked(Checkbox4, vm => vm.Checkbox4)
                .BindClick(Checkbox4TextView, vm => vm.ToggleCheckbox4)
                .BindChecked(Checkbox5, vm => vm.Checkbox5)
                .BindClick(Checkbox5TextView, vm => vm.ToggleCheckbox5)
                .BindOneWay(DisclaimerHeader, (TextView c, string value) => c.Text = string.Format(MobileStrings.FollowerCreationDisclaimerHeader, value), vm => vm.StrategyName)
                .BindOneWay(Checkbox5TextView, (TextView d, string value) => d.Text = string.Format(MobileStrings.FollowerCreationDisclaimer_5, value), vm => vm.BrokerTitle)
                .BindText(StickyButton, vm => vm.StickyButtonTitle, BindingMode.OneWay)
                .BindClickAndEnability(StickyButton, vm => vm.StickyButtonCommand);
        }

        /// <summary>
        /// Only labels one to four are set here; label five and the disclaimer header are left to
        /// the bindings, which format them with view model values.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            Checkbox1TextView.NotNull().Text = MobileStrings.FollowerCreationDisclaimer_1;
            Checkbox2TextView.NotNull().Text = MobileStrings.FollowerCreationDisclaimer_2;
            Checkbox3TextView.NotNull().Text = MobileStrings.FollowerCreationDisclaimer_3;
            Checkbox4TextView.NotNull().Text = MobileStrings.FollowerCreationDisclaimer_4;
        }
    }
}
