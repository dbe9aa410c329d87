/*
 * Renders one linked account in an account list, binding its title with broker name, short
 * details, avatar, swap-free icon and broker logo. When the account is unavailable, the container
 * alpha goes through BooleanToUnavailableAlphaConverter and the row stops being clickable. While
 * it is temporarily unavailable, a progress bar shows. A confirmation-required label and its click
 * area appear together, and the click area runs ConfirmationRequiredCommand.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Converters;
using cTrader = Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public sealed class LinkedAccountItemView : BaseListItemView<LinkedAccountItemView, ILinkedAccountViewModel>
    {
        public LinkedAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Wraps Content.Clickable so a binding can toggle clickability of the whole row.
        /// UsedImplicitly tells JetBrains analysis the member is used even where no direct
        /// reference shows.
        /// </summary>
        [JetBrains.Annotations.UsedImplicitly]
        public bool IsClickable
        {
            get => Content.Clickable;
            set => Content.Clickable = value;
        }

        /// <summary>
        /// Sets the confirmation label's visibility straight from the incoming data context,
        /// separately from the binding on the same flag. A data context of any other type leaves
        /// the label as it was.
        /// </summary>
        public override void WillUseItemView(object dataContext)
        {
            if (dataContext is ILinkedAccountViewModel linkedAccountViewModel)
            {
                ConfirmationRequiredTextView.Visibility = linkedAccountViewModel.IsConfirmationRequired.ToViewState();
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<LinkedAccountItemView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // IsUnavailable drives both the container alpha and, through the BindOneWay lambda,
            // IsClickable. A true value dims the row and sets IsClickable to false; false restores
            // clickability. IsConfirmationRequired drives the label and the click area together.
            bindingSet.BindText(LinkedTraderAccountLogin, vm => vm.TitleWithBrokerName)
                .BindDrawableId(AccountIconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.ic_profile_avatar_live : Resource.Drawable.ic_profile_avatar_trial)
                .BindVisibility(SwapIcon, model => model.IsSwapFree)
                .BindText(LinkedTraderAccountDetails, vm => vm.ShortDetailsText)
                .BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
                .BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible)
                .BindVisibility(ProgressBar, vm => vm.TemporaryUnavailable)
                .BindProperty(MainContainer, v => v.Alpha, vm => vm.IsUnavailable, BooleanToUnavailableAlphaConverter.Instance, null, Core.Binding.Bindings.BindingMode.OneWay)
                .BindOneWay(this, (LinkedAccountItemView v, bool isUnavailable) => v.IsClickable = !isUnavailable, vm => vm.IsUnavailable)
                .BindVisibility(ConfirmationRequiredTextView, vm => vm.IsConfirmationRequired)
                .BindVisibility(ConfirmationRequiredClickArea, vm => vm.IsConfirmationRequired)
                .BindClick(ConfirmationRequiredClickArea, vm => vm.ConfirmationRequiredCommand);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // The null-conditional call skips styling when the layout has no view with the
            // BrokerLogoView id.
            BrokerLogoView?.SetFontAndWhiteColor(Resource.Style.ctId_Medium_WithIconLetterSpacing);
        }

        protected override void Localize()
        {
            base.Localize();

            // The text is assigned directly rather than bound, so it takes whatever localized
            // value is current when Localize runs.
            ConfirmationRequiredTextView.Text = LocalizedStrings.MobileStrings.ConfirmationRequiredTitle;
        }

        /// <summary>
        /// Each view accessor looks up its view in Content on every read. FindViewById returns null
        /// when the id is absent from the inflated layout.
        /// </summary>
        private AndroidX.AppCompat.Widget.AppCompatImageView AccountIconImageView => Content.FindViewById<AndroidX.AppCompat.Widget.AppCompatImageView>(cTrader.Resource.Id.AccountIconImageView);

        private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(cTrader.Resource.Id.BrokerLogoView);

        private Android.Widget.TextView LinkedTraderAccountLogin => Content.FindViewById<Android.Widget.TextView>(cTrader.Resource.Id.LinkedTraderAccountLogin);

        private Android.Widget.TextView LinkedTraderAccountDetails => Content.FindViewById<Android.Widget.TextView>(cTrader.Resource.Id.LinkedTraderAccountDetails);

        private View SwapIcon => Content.FindViewById(cTrader.Resource.Id.linkedTraderAccountSwapIconImageView);

        private View MainContainer => Content.FindViewById(cTrader.Resource.Id.linkedTradersContainer);

        private Android.Widget.ProgressBar ProgressBar => Content.FindViewById<Android.Widget.ProgressBar>(cTrader.Resource.Id.progressBar);

        private Android.Widget.TextView ConfirmationRequiredTextView => Content.FindViewById<Android.Widget.TextView>(cTrader.Resource.Id.confirmationRequiredTextView);

        private View ConfirmationRequiredClickArea => Content.FindViewById<View>(cTrader.Resource.Id.confirmationRequiredClickArea);
    }
}
