/*
 * Shows a dialog offering to open a live or demo account or to change the cTrader ID. Localize
 * sets all texts from localized strings, and CreateBindings hooks the three buttons to view-model
 * commands.
 */
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;

namespace Mobile.Droid.miriNex.Views.Account
{
    public sealed class CreateFirstAccountInBrowserDialogFragment : BaseDialogFragment<ICreateFirstAccountInBrowserDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.CreateFirstAccountInBrowserDialog;

        protected override void Localize(Android.Views.View view)
        {
            // The base localization runs first, then this dialog's own title, subtitle and button
            // texts are set.
            base.Localize(view);
            TitleTextView.Text = MobileStrings.ManageAccountsView_NewTradingAccount;
            SubtitleTextView.Text = MobileStrings.ToUsecTraderOpenTradingAccount;
            OpenLiveAccountButton.Text = MobileStrings.OpenLiveAccount;
            OpenDemoAccountButton.Text = MobileStrings.OpenDemoAccount;
            ChangeCTraderIdButton.Text = MobileStrings.ChangeCTraderID;
        }

        protected override void CreateBindings(Android.Views.View view,
            BindingDescriptionSet<BaseDialogFragment<ICreateFirstAccountInBrowserDialogViewModel>, ICreateFirstAccountInBrowserDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each button's click runs its command, and its enabled state is bound to that
            // command, per BindClickAndEnability.
            bindingSet.BindClickAndEnability(OpenLiveAccountButton, vm => vm.OpenLiveAccountCommand)
                .BindClickAndEnability(OpenDemoAccountButton, vm => vm.OpenDemoAccountCommand)
                .BindClickAndEnability(ChangeCTraderIdButton, vm => vm.ChangeCTraderIdCommand);
        }

        /// <summary>
        /// The text views and buttons are resolved by resource id on each access.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.subtitleTextView);
        private Button OpenLiveAccountButton => FindViewById<Button>(Resource.Id.openLiveAccountButton);
        private Button OpenDemoAccountButton => FindViewById<Button>(Resource.Id.openDemoAccountButton);
        private Button ChangeCTraderIdButton => FindViewById<Button>(Resource.Id.changeCTraderIdButton);
    }
}
