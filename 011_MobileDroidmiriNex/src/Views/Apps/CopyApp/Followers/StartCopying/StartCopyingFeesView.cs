/*
 * Displays the fees and minimum-investment block of the start-copying screen. CreateBindings binds
 * four value TextViews to preformatted strings on IStartCopyingFeesViewModel, so those values
 * follow the view model. Localize fills the matching title TextViews with fixed localized strings.
 * Values therefore come only from bindings and titles only from Localize. Both overrides call
 * their base implementation before their own work.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// Register gives the class this Java name, so layout XML can inflate it by that name.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.StartCopyingFeesView")]
    public class StartCopyingFeesView : BindableConstraintView<StartCopyingFeesView, IStartCopyingFeesViewModel>
    {
        /// <summary>
        /// Passes a null attribute set, for creation from code rather than from XML.
        /// </summary>
        public StartCopyingFeesView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Constructor that Android layout inflation calls, passing the XML attributes.
        /// </summary>
        public StartCopyingFeesView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId { get; } = Resource.Layout.StartCopyingFeesLayout;

        /// <summary>
        /// Each accessor runs FindViewById again on every access, with no caching.
        /// </summary>
        protected TextView FeesTitle => FindViewById<TextView>(Resource.Id.FeesTitle);
        protected TextView MinInvestmentTitle => FindViewById<TextView>(Resource.Id.MinInvestmentTitle);
        protected TextView MinInvestmentValue => FindViewById<TextView>(Resource.Id.MinInvestmentValue);
        protected TextView PerformanceFeeTitle => FindViewById<TextView>(Resource.Id.PerformanceFeeTitle);
        protected TextView PerformanceFeeValue => FindViewById<TextView>(Resource.Id.PerformanceFeeValue);
        protected TextView ManagementFeeTitle => FindViewById<TextView>(Resource.Id.ManagementFeeTitle);
        protected TextView ManagementFeeValue => FindViewById<TextView>(Resource.Id.ManagementFeeValue);
        protected TextView VolumeFeeTitle => FindViewById<TextView>(Resource.Id.VolumeFeeTitle);
        protected TextView VolumeFeeValue => FindViewById<TextView>(Resource.Id.VolumeFeeValue);

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<StartCopyingFeesView, IStartCopyingFeesViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only the value TextViews are bound; their titles are static text set in Localize.
            bindingSet
                .BindText(MinInvestmentValue, vm => vm.MinInvestmentString)
                .BindText(PerformanceFeeValue, vm => vm.PerformanceFeeString)
                .BindText(ManagementFeeValue, vm => vm.ManagementFeeString)
                .BindText(VolumeFeeValue, vm => vm.CommissionRateString);
        }

        protected override void Localize()
        {
            base.Localize();

            // Plain assignments: a later change of language shows up only when Localize runs
            // again.
            FeesTitle.Text = MobileStrings.FeesAndConditions;
            MinInvestmentTitle.Text = MobileStrings.MinInvestment;
            PerformanceFeeTitle.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeTitle.Text = MobileStrings.ManagementFeeColon;
            VolumeFeeTitle.Text = MobileStrings.VolumeFee;
        }
    }
}
