/*
 * A dialog that offers three actions: open a live account, open a demo account, or run
 * ChangeMiriNexIdCommand. Localize sets the title, subtitle and button captions from
 * MobileStrings. CreateBindings then wires each button to its own view-model command.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Core.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Account
{
    public sealed class CreateFirstAccountInExternalBrowserDialogFragment : BaseDialogFragment<ICreateFirstAccountInExternalBrowserDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_first_account_in_external_browser_dialog_fragment_view;
        
        /// <summary>
        /// Each of these properties runs FindViewById on every access and caches nothing. They
        /// return views only after the layout named by LayoutId has been inflated.
        /// </summary>
        private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.title_text_view);
        private TextView SubtitleTextView => this.FindViewById<TextView>(Resource.Id.subtitle_text_view);
        private Button OpenLiveAccountButton => this.FindViewById<Button>(Resource.Id.open_live_account_button);
        private Button OpenDemoAccountButton => this.FindViewById<Button>(Resource.Id.open_demo_account_button);
        /// <summary>
        /// The layout id here is change_ctid_button, which does not follow the property name. A
        /// rename on either side has to keep the two in step.
        /// </summary>
        private Button ChangeMiriNexIdButton => this.FindViewById<Button>(Resource.Id.change_ctid_button);
        
        protected override void Localize(View view)
        {
            base.Localize(view);

            // Captions are assigned in code rather than taken from the layout, so the text follows
            // MobileStrings each time Localize runs.
            TitleTextView.Text = MobileStrings.CreateAccount;
            SubtitleTextView.Text = MobileStrings.CreateLinkedAccountWithBrowser_PleaseProceedWithTheAccountCreation;
            OpenLiveAccountButton.Text = MobileStrings.OpenLiveAccount;
            OpenDemoAccountButton.Text = MobileStrings.OpenDemoAccount;
            ChangeMiriNexIdButton.Text = MobileStrings.ChangeMiriNexID;
        }

        protected override void CreateBindings(View view,
                                                   BindingDescriptionSet<BaseDialogFragment<ICreateFirstAccountInExternalBrowserDialogFragmentViewModel>, ICreateFirstAccountInExternalBrowserDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // BindClickAndEnability returns the binding set, which lets the three bindings chain.
            // Each button is bound to a different command.
            bindingSet.BindClickAndEnability(OpenLiveAccountButton, vm => vm.OpenLiveAccountCommand)
                      .BindClickAndEnability(OpenDemoAccountButton, vm => vm.OpenDemoAccountCommand)
                      .BindClickAndEnability(ChangeMiriNexIdButton, vm => vm.ChangeMiriNexIdCommand); 
        }
    }
}
