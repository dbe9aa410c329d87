/*
 * A full-screen fragment that shows a summary text, a link taken from the view model, and Copy and
 * Share buttons tied to the view model's commands. CreateBindings wires the link and buttons, and
 * Localize sets the fixed texts. Each method calls its base version first.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Google.Android.Material.Button;
using Android.Widget;
using Core.Binding;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders
{
    public class BecomeStrategyProviderView : BaseFullScreenFragment<IBecomeStrategyProviderPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.v5_become_strategy_provider_page;

        /// <summary>
        /// Each of these properties runs FindViewById again every time it is read. Nothing is
        /// cached, so a lookup before the layout exists or after it is gone returns whatever
        /// FindViewById gives then.
        /// </summary>
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.summaryTextView);

        private TextView LinkDescriptionTextView => FindViewById<TextView>(Resource.Id.linkDescriptionTextView);

        private TextView LinkTextInputEditText => FindViewById<TextView>(Resource.Id.linkTextInputEditText);

        private MaterialButton CopyButton => FindViewById<MaterialButton>(Resource.Id.copyButton);

        private MaterialButton ShareButton => FindViewById<MaterialButton>(Resource.Id.shareButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IBecomeStrategyProviderPageViewModel>, IBecomeStrategyProviderPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each button is tied to its command through BindClickAndEnability, so CopyCommand and
            // ShareCommand drive both buttons.
            bindingSet.BindClickAndEnability(CopyButton, vm => vm.CopyCommand);
            bindingSet.BindClickAndEnability(ShareButton, vm => vm.ShareCommand);

            // The link is bound to a field typed as a plain TextView, so only text flows into it
            // here.
            bindingSet
                .BindText(LinkTextInputEditText, vm => vm.Link);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            CopyButton.Text = MobileStrings.Copy;
            ShareButton.Text = MobileStrings.Share;
      
            SummaryTextView.Text = MobileStrings.BecomeStrategyProviderToEarnMoreByBroadcastingYourTradingStrategies;

            LinkDescriptionTextView.Text = MobileStrings.UseButtonsBelowToGetTheLink;
        }
    }
}
