/*
 * Shows the copy screen as a full-screen tabbed fragment. It wires a help button to the view
 * model's help command and shows a message over a background when the copy feature is unavailable
 * for shared accounts. Prebind sets the help button's visibility straight from the view model.
 * CreateBindings then keeps the button and the message views in step with the view model, and
 * Localize fills in the message text.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    public class CopyAppView : BaseFullScreenTabbedFragment<ICopyAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_app_view;

        /// <summary>
        /// Each access of these expression-bodied properties calls FindViewById again, so none of
        /// the looked-up views are cached.
        /// </summary>
        private CopyHelpButtonView CopyHelpButtonView => FindViewById<CopyHelpButtonView>(Resource.Id.copy_helpbutton_view);

        private TextView NotAvailableForSharedAccountsTextView => FindViewById<TextView>(Resource.Id.copy_app_is_not_supported_shared_account_message);

        private View NotAvailableForSharedAccountsBackgroundView => FindViewById<View>(Resource.Id.copy_app_is_not_supported_shared_account_background);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyAppViewModel>, ICopyAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The message text and its background are bound to the same
            // ShowNotAvailableForSharedAccounts flag, so they appear and disappear together.
            bindingSet.BindClickAndEnability(CopyHelpButtonView.ClickArea, vm => vm.ShowHelpCommand)
                .BindVisibility(CopyHelpButtonView, vm => vm.IsCopyHelpButtonVisible)
                .BindVisibility(NotAvailableForSharedAccountsTextView, vm => vm.ShowNotAvailableForSharedAccounts)
                .BindVisibility(NotAvailableForSharedAccountsBackgroundView, vm => vm.ShowNotAvailableForSharedAccounts);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            NotAvailableForSharedAccountsTextView.Text = MobileStrings.TheCTraderCopyFunctionalityIsCurrentlyUnavailableForSharedAccountsItWillBecomeAvailableInOneOfTheNextReleases;
        }

        public override Mobile.Droid.Infrastructure.Views.BindMode Prebind(ICopyAppViewModel viewModel)
        {
            // The current IsCopyHelpButtonVisible value is applied directly here, matching the
            // visibility binding set up in CreateBindings, and the BindMode returned is handed
            // back to the caller.
            CopyHelpButtonView.Visibility = viewModel.IsCopyHelpButtonVisible.ToViewState();
            return Mobile.Droid.Infrastructure.Views.BindMode.AsyncSafe;
        }
    }
}
