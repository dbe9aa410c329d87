/*
 * Shows four labelled fee and condition figures in a constraint layout: minimum investment,
 * performance fee, management fee and volume fee. CreateBindings binds only the value text views,
 * each to a string the view model has already formatted. Localize writes the captions, including
 * the section title, from localized strings. The view model therefore supplies only the figures,
 * and the view owns all caption text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying
{
    [Register("ctrader.StartCopyingFeesView")]
    public class StartCopyingFeesView : BindableConstraintView<StartCopyingFeesView, IStartCopyingFeesViewModel>
    {
        public StartCopyingFeesView(Context context) : base(context, null)
        {
        }

        public StartCopyingFeesView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.start_copying_fees;

        /// <summary>
        /// Each accessor calls FindViewById again on every access instead of caching the view;
        /// title views are written in Localize and value views are bound in CreateBindings.
        /// </summary>
        private TextView FeesTitle => FindViewById<TextView>(Resource.Id.feesTitle);
        private TextView MinInvestmentTitle => FindViewById<TextView>(Resource.Id.minInvestmentTitle);
        private TextView MinInvestmentValue => FindViewById<TextView>(Resource.Id.minInvestmentValue);
        private TextView PerformanceFeeTitle => FindViewById<TextView>(Resource.Id.performanceFeeTitle);
        private TextView PerformanceFeeValue => FindViewById<TextView>(Resource.Id.performanceFeeValue);
        private TextView ManagementFeeTitle => FindViewById<TextView>(Resource.Id.managementFeeTitle);
        private TextView ManagementFeeValue => FindViewById<TextView>(Resource.Id.managementFeeValue);
        private TextView VolumeFeeTitle => FindViewById<TextView>(Resource.Id.volumeFeeTitle);
        private TextView VolumeFeeValue => FindViewById<TextView>(Resource.Id.volumeFeeValue);

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<StartCopyingFeesView, IStartCopyingFeesViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The volume fee row shows CommissionRateString, so what is captioned as the volume
            // fee is the view model's commission rate text.
            bindingSet.BindText(MinInvestmentValue, vm => vm.MinInvestmentString)
                .BindText(PerformanceFeeValue, vm => vm.PerformanceFeeString)
                .BindText(ManagementFeeValue, vm => vm.ManagementFeeString)
                .BindText(VolumeFeeValue, vm => vm.CommissionRateString);
        }

        /// <summary>
        /// FeesTitle has no binding, so this is the only place its text is set.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            FeesTitle.Text = MobileStrings.FeesAndConditions;
            MinInvestmentTitle.Text = MobileStrings.MinInvestment;
            PerformanceFeeTitle.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeTitle.Text = MobileStrings.ManagementFeeColon;
            VolumeFeeTitle.Text = MobileStrings.VolumeFee;
        }
    }
}
