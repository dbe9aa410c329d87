/*
 * A dialog that tells the user the end-user license agreement has been updated. It shows a
 * localized header and description and two buttons. The click and enabled state of each button are
 * bound to its own view-model command, and the dialog holds no state of its own.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public sealed class EulaDialogFragment : BaseDialogFragment<IEulaViewModel>
    {
        protected override int LayoutId => Resource.Layout.New_EulaDialog;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IEulaViewModel>, IEulaViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Acknowledging and asking for more details are separate commands, and both actions
            // are left to the view model.
            bindingSet.BindClickAndEnability(AcknowledgeAndContinueButton, vm => vm.AcknowledgeAndContinueCommand);
            bindingSet.BindClickAndEnability(MoreDetailsButton, vm => vm.MoreDetailsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // All four texts come from MobileStrings, so they follow the app's localization and
            // not the text in the layout file.
            HeaderTextView.Text                        = MobileStrings.AgreementConfirm_OurEulaForCTraderHasBeenUpdated;
            DescriptionTextView.Text                   = MobileStrings.AgreementConfirm_EndUserLicenseAgreementHasBeenUpdated;
            MoreDetailsButton.Text                     = MobileStrings.AgreementConfirm_MoreDetails;
            AcknowledgeAndContinueButton.Text          = MobileStrings.AgreementConfirm_AcknowledgeAndContinue;
        }

        private TextView HeaderTextView                                         => FindViewById<TextView>(Resource.Id.AgreementConfirmHeaderTextView);
        private TextView DescriptionTextView                                    => FindViewById<TextView>(Resource.Id.AgreementConfirmDescriptionTextView);
        private Button   MoreDetailsButton                                      => FindViewById<Button>(Resource.Id.AgreementConfirmMoreDetailsButton);
        private Button   AcknowledgeAndContinueButton => FindViewById<Button>(Resource.Id.AgreementConfirmAcknowledgeAndContinueButton);
    }
}
