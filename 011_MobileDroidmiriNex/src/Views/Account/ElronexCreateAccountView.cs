/*
 * Shows a full-screen fragment for a user who has no usable trading account and offers to open a
 * demo or a live account. The layout is account_view_elronex_create_account, and the view model is
 * ElronexCreateAccountViewModel. CreateBindings shows the user's id string and sends each button's
 * click to a separate page command. Localize sets the two explanatory texts and the labels of both
 * buttons. No logic of its own runs beyond binding and text setup.
 */
using Android.Views;
using Google.Android.Material.Button;
using Mobile.ViewModels.CreateAccount.Elronex;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class ElronexCreateAccountView : BaseFullScreenFragment<ElronexCreateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.account_view_elronex_create_account;

        #region ViewModel's Bindings

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<ElronexCreateAccountViewModel>, ElronexCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each button's clickable and enabled state comes from its own command. If
            // DemoAccountPageCommand cannot execute, the demo button is disabled and the live
            // button is not affected.
            bindingSet
                .BindText(ElronexIdTextView, vm => vm.IdString)
                .BindClickAndEnability(CreateDemoAccountButton, vm => vm.DemoAccountPageCommand)
                .BindClickAndEnability(CreateLiveAccountButton, vm => vm.LiveAccountPageCommand);
        }

        #endregion

        #region Localization

        /// <summary>
        /// Localize takes the inflated root view, and base.Localize runs first. The four texts are
        /// then assigned directly, so the views must already exist in the layout.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            DontHaveAccountTextView.Text = MobileStrings.ElronexCreateAccountView_YouDontHaveAnAccountYetOrAllExpired;
            PleaseOpenAccountTextView.Text = MobileStrings.ElronexCreateAccountView_PleaseOpenANewTradingAccount;
            CreateDemoAccountButton.Text = MobileStrings.OpenDemoAccount;
            CreateLiveAccountButton.Text = MobileStrings.OpenLiveAccount;
        }

        #endregion

        #region Views

        /// <summary>
        /// All lookups run against the fragment's inflated layout on each access, so the IDs must
        /// exist in account_view_elronex_create_account.
        /// </summary>
        private TextView ElronexIdTextView => FindViewById<TextView>(Resource.Id.elronexTextView);
        private TextView DontHaveAccountTextView => FindViewById<TextView>(Resource.Id.dontHaveAccountTextView);
        private TextView PleaseOpenAccountTextView => FindViewById<TextView>(Resource.Id.pleaseOpenAccountTextView);
        private MaterialButton CreateDemoAccountButton => FindViewById<MaterialButton>(Resource.Id.createDemoAccountButton);
        private MaterialButton CreateLiveAccountButton => FindViewById<MaterialButton>(Resource.Id.createLiveAccountButton);

        #endregion
    }
}
