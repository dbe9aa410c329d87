/*
 * Shows a help page in a web view inside a fragment, with a send-message button whose visibility
 * and command come from the view model. After the layout is created, a CommonWebViewClient is
 * assigned to the web view. Bindings then load the view model's URL and wire the button, and
 * localization sets the button's label.
 */
using Android.Webkit;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Help;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    public class CopyHelpView : Browser.InnerBrowserViewBase<CopyHelpViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_help;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The client is set after the base setup so this client is the one the web view ends
            // up with.
            WebView.SetWebViewClient(new CommonWebViewClient());
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CopyHelpViewModel>, CopyHelpViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // One binding drives both the click and the enabled state from the same command, so
            // the button is disabled whenever the command cannot run.
            bindingSet.BindUrl(WebView, viewModel => viewModel.Url)
                      .BindVisibility(SendUsMessageButtonContainer, viewModel => viewModel.ShowSendEmail)
                      .BindClickAndEnability(SendUsMessageButtonContainer, viewModel => viewModel.SendEmailCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            SendUsMessageTextView.Text = MobileStrings.Copy_SendUsAMessage;
        }

        private TextView SendUsMessageTextView => FindViewById<TextView>(Resource.Id.send_us_message_text_view);

        private ConstraintLayout SendUsMessageButtonContainer => FindViewById<ConstraintLayout>(Resource.Id.send_us_message_button_container);

        /// <summary>
        /// This overrides the base browser's WebView, so the base class works on this layout's help
        /// web view.
        /// </summary>
        protected override Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.help_web_view);
    }
}
