/*
 * Binds one trading account's view model to a list row: text, visibility, click commands, the
 * account-name error and dimming while confirmation is required. The binding set ties the
 * AccountNameEditCompleted event to UpdateAccountNameCommand. The event is raised when the name
 * field loses focus or the keyboard's Done action fires. Those two handlers are attached when the
 * row enters the window and removed when it leaves. Localize fills the static labels, and child
 * views are looked up by id on each access.
 */
using System;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    using LocalizedStrings = global::Mobile.LocalizedStrings.MobileStrings;

    public sealed class TradingAccountViewHolder : BaseRecyclerViewHolder<ITradingAccountViewModel>
    {
        public TradingAccountViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Every rule for the row lives in this one fluent chain over the view model; there are no
        /// per-field handlers outside it.
        /// </summary>
        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ITradingAccountViewModel>, ITradingAccountViewModel> bindingSet)
        {
            // Bindings from the base holder are created first; the chain below adds the
            // row-specific ones.
            base.CreateBindings(view, bindingSet);

            // ErrorEnabled is false while Errors["AccountName"] is null or empty, so the layout
            // shows no error until a message arrives. The toggle label comes from IsHidden: true
            // gives ShowAccount, false gives HideAccount. The hide toggle shows only for unshared
            // accounts, and the partner group only for shared ones. When IsConfirmationRequired is
            // true, MainContent's alpha comes from the converter, the buttons are hidden, and the
            // click area and confirmation button appear, with taps going to
            // ConfirmationRequiredCommand.
            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(SubtitleTextView, vm => vm.Subtitle)
                .BindText(AccountNameAppCompatEditText, vm => vm.AccountName)
                .BindText(SharingPartnerNicknameOrEmailDescriptionView, vm => vm.SharingPartnerNicknameOrEmailDescription)
                .BindText(SharingPartnerNicknameOrEmailView, vm => vm.SharingPartnerNicknameOrEmail)

                .BindProperty(AccountNameTextInputLayout, v => v.Error, vm => vm.Errors["AccountName"])
                .BindProperty(AccountNameTextInputLayout, v => v.ErrorEnabled, vm => vm.Errors["AccountName"], Converters.NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance)
                .BindProperty(this, nameof(AccountNameEditCompleted), vm => vm.UpdateAccountNameCommand)

                .BindVisibility(AccountNameTextInputLayout, vm => vm.IsAccountNameCanBeChanged)
                .BindVisibility(HiddenDescriptionTextView, vm => vm.IsHidden)
                .BindClickAndEnability(ToggleIsHiddenButton, vm => vm.ToggleIsHiddenCommand)
                .BindText(
                    ToggleIsHiddenButton,
                    vm => vm.IsHidden,
                    isHidden => isHidden ? LocalizedStrings.ShowAccount : LocalizedStrings.HideAccount)
                .BindClickAndEnability(ShareAccountButton, vm => vm.ShareAccountCommand)
                .BindClickAndEnability(DeclineAccessButton, vm => vm.DeclineAccountCommand)
                .BindClickAndEnability(RevokeAccessButton, vm => vm.RevokeAccountCommand)

                .BindVisibility(SwapFreeImageView, vm => vm.IsSwapFree)

                .BindVisibility(ToggleIsHiddenButton, vm => vm.IsUnshared)

                .BindVisibility(ShareAccountButton, vm => vm.IsShareAccountButtonVisible)
                .BindVisibility(DeclineAccessButton, vm => vm.IsDeclineAccessButtonVisible)
                .BindVisibility(RevokeAccessButton, vm => vm.IsRevokeAccessButtonVisible)

                .BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
                .BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible)

                .BindInvertedVisibility(SharingPartnerNicknameOrEmailViewGroup, vm => vm.IsUnshared)

                .BindProperty(
                    MainContent,
                    v => v.Alpha,
                    vm => vm.IsConfirmationRequired,
                    Mobile.ViewModels.Converters.BooleanToUnavailableAlphaConverter.Instance)
                .BindInvertedVisibility(ButtonsLinearLayout, vm => vm.IsConfirmationRequired)

                .BindVisibility(ConfirmationRequiredClickArea, vm => vm.IsConfirmationRequired)
                .BindVisibility(ConfirmationRequiredButton, vm => vm.IsConfirmationRequired)
                .BindClick(ConfirmationRequiredClickArea, vm => vm.ConfirmationRequiredCommand);
        }

        /// <summary>
        /// Handlers are added on each attach and removed on each detach, so a holder attached
        /// several times keeps one subscription of each.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            AccountNameAppCompatEditText.FocusChange += OnAccountNameAppCompatEditTextFocusChange;
            AccountNameAppCompatEditText.EditorAction += OnAccountNameAppCompatEditTextEditorAction;
        }

        /// <summary>
        /// Only the Done action commits the name; other IME actions such as Next are ignored here.
        /// </summary>
        private void OnAccountNameAppCompatEditTextEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Done)
            {
                OnAccountNameEditCompleted();
            }
        }

        private void OnAccountNameAppCompatEditTextFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Gaining focus is ignored; only losing focus counts as finishing the edit.
            if (e.HasFocus is true)
            {
                return;
            }

            OnAccountNameEditCompleted();
        }

        /// <summary>
        /// Raised with EventArgs.Empty; the binding set links it to UpdateAccountNameCommand.
        /// </summary>
        public event EventHandler AccountNameEditCompleted;

        /// <summary>
        /// Removing the handlers mirrors OnAttachedToWindow; without it a later attach would
        /// subscribe again and each edit would raise the event twice.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            AccountNameAppCompatEditText.FocusChange -= OnAccountNameAppCompatEditTextFocusChange;
            AccountNameAppCompatEditText.EditorAction -= OnAccountNameAppCompatEditTextEditorAction;
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// The toggle button's text is not set here because the binding derives it from IsHidden.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // Helper text and hint are layout labels; the bound Error text is shown separately
            // from them.
            AccountNameTextInputLayout.HelperText = LocalizedStrings.SetCustomNameForYourAccount;
            AccountNameTextInputLayout.Hint = LocalizedStrings.AccountName;
            HiddenDescriptionTextView.Text = LocalizedStrings.YouChoseToHideThisAccountFromYourAccountsList;
            ShareAccountButton.Text = LocalizedStrings.SharedAccess_ShareAccess;
            DeclineAccessButton.Text = LocalizedStrings.DeclineAccess;
            RevokeAccessButton.Text = LocalizedStrings.RevokeAccess;
            ConfirmationRequiredButton.Text = LocalizedStrings.ConfirmationRequiredTitle;
        }

        private void OnAccountNameEditCompleted()
        {
            // The null-conditional call does nothing when there are no subscribers.
            AccountNameEditCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each view property calls FindViewById on every access and caches nothing, so repeated
        /// uses in CreateBindings search the row each time.
        /// </summary>
        private BrokerLogoView BrokerLogoView => FindViewById<BrokerLogoView>(Resource.Id.brokerLogoView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.subtitleTextView);

        private TextView HiddenDescriptionTextView => FindViewById<TextView>(Resource.Id.hiddenDescriptionTextView);

        private TextView SharingPartnerNicknameOrEmailDescriptionView => FindViewById<TextView>(Resource.Id.sharingPartnerNicknameOrEmailDescription);

        private TextView SharingPartnerNicknameOrEmailView => FindViewById<TextView>(Resource.Id.sharingPartnerNicknameOrEmailTextView);

        private TextInputLayout AccountNameTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.accountNameTextInputLayout);

        private AndroidX.AppCompat.Widget.AppCompatEditText AccountNameAppCompatEditText => FindViewById<AndroidX.AppCompat.Widget.AppCompatEditText>(Resource.Id.accountNameAppCompatEditText);

        private Button ToggleIsHiddenButton => FindViewById<Button>(Resource.Id.toggleIsHiddenButton);

        private Button ShareAccountButton => FindViewById<Button>(Resource.Id.shareAccountButton);

        private Button RevokeAccessButton => FindViewById<Button>(Resource.Id.revokeAccessButton);

        private Button DeclineAccessButton => FindViewById<Button>(Resource.Id.declineAccessButton);

        private AndroidX.AppCompat.Widget.AppCompatImageView SwapFreeImageView => FindViewById<AndroidX.AppCompat.Widget.AppCompatImageView>(Resource.Id.swapFreeImageView);

        /// <summary>
        /// A ConstraintLayout Group applies its visibility to all the views it references, so one
        /// inverted IsUnshared binding shows or hides the partner fields together.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.Group SharingPartnerNicknameOrEmailViewGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.sharingPartnerNicknameOrEmailViewGroup);

        /// <summary>
        /// Shown only while confirmation is required; its click binding sends taps to
        /// ConfirmationRequiredCommand.
        /// </summary>
        private View ConfirmationRequiredClickArea => FindViewById<View>(Resource.Id.confirmationRequiredClickArea);

        /// <summary>
        /// Its alpha follows IsConfirmationRequired through the unavailable-alpha converter.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout MainContent => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.mainContent);

        private Button ConfirmationRequiredButton => FindViewById<Button>(Resource.Id.confirmationRequiredButton);

        private LinearLayout ButtonsLinearLayout => FindViewById<LinearLayout>(Resource.Id.buttonsLinearLayout);
    }
}
