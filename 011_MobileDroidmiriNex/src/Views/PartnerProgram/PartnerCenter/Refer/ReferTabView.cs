/*
 * Full-screen refer tab with two sections on one ReferTabViewModel. The share-link section (link,
 * copy, share, label, help note and terms link) is driven by ReferralShareLinkViewModel. The
 * become-partner section (description and request button) is driven by BecomePartnerViewModel.
 * CreateBindings wires both sections, and Localize sets the fixed button and label texts.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class ReferTabView : BaseFullScreenFragment<ReferTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.ReferTabView;

        /// <summary>
        /// Each view property calls FindViewById every time it is read and keeps no reference. It
        /// only finds a view once the fragment's layout exists, which is why it is used from
        /// CreateBindings and Localize.
        /// </summary>
        private TextView RequestDescriptionLabel => FindViewById<TextView>(Resource.Id.ReferTabView_RequestDescriptionLabel);
        private MaterialButton RequestButton => FindViewById<MaterialButton>(Resource.Id.ReferTabView_RequestButton);

        private TextView LinkTextView => FindViewById<TextView>(Resource.Id.LinkTextView);
        private MaterialButton CopyButton => FindViewById<MaterialButton>(Resource.Id.CopyButton);
        private MaterialButton ShareButton => FindViewById<MaterialButton>(Resource.Id.ShareButton);
        private TextView LinkLabel => FindViewById<TextView>(Resource.Id.LinkLabel);
        private TextView TermsTextView => FindViewById<TextView>(Resource.Id.TermsTextView);
        private TextView CheckWebOrDesktopVersionTextView => FindViewById<TextView>(Resource.Id.CheckWebOrDesktopVersionTextView);
        private TextView ShareTextView => FindViewById<TextView>(Resource.Id.ShareTextView);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<ReferTabViewModel>, ReferTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // All share-link controls except the terms link take the same IsVisible flag, so the
            // link, both buttons, the label and the help note show or hide together.
            bindingSet
                .BindText(LinkTextView, vm => vm.ReferralShareLinkViewModel.Link)
                .BindVisibility(LinkTextView, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindClickAndEnability(CopyButton, vm => vm.ReferralShareLinkViewModel.CopyCommand)
                .BindVisibility(CopyButton, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindClickAndEnability(ShareButton, vm => vm.ReferralShareLinkViewModel.ShareCommand)
                .BindVisibility(ShareButton, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindVisibility(LinkLabel, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindVisibility(CheckWebOrDesktopVersionTextView, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindClickAndEnability(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel.Command)
                .BindText(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel.Title)
                .BindVisibility(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel, NullToGoneNotNullToVisibleConverter.Instance);

            // The description and the request button share one IsVisible flag. The button's click
            // and enabled state both come from RequestCommand.
            bindingSet.BindVisibility(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.IsVisible);
            bindingSet.BindVisibility(RequestButton, vm => vm.BecomePartnerViewModel.IsVisible);
            bindingSet.BindClickAndEnability(RequestButton, vm => vm.BecomePartnerViewModel.RequestCommand);
            bindingSet.BindText(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.Description);

            // When IsIBRequestSent is true, the description uses the theme's
            // colorOnWarningVariant, and when it is false it uses colorOnBackground.
            // GetMaterialColor resolves the chosen theme attribute to a color each time the flag
            // changes.
            bindingSet.BindOneWay(RequestDescriptionLabel, (v, value) => v.SetTextColor(v.GetMaterialColor(value ? Resource.Attribute.colorOnWarningVariant : Resource.Attribute.colorOnBackground)), vm => vm.BecomePartnerViewModel.IsIBRequestSent);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These texts are fixed. ShareTextView is localized here but has no binding, so its
            // header stays the same for the life of the view.
            CopyButton.Text = Copy;
            ShareButton.Text = Share;
            LinkLabel.Text = SimpleShare_ReferralLinkDescription;
            ShareTextView.Text = ReferTab_Header;
            RequestButton.Text = Request;
            CheckWebOrDesktopVersionTextView.Text = ShareLinkViewModel_ForMoreInformationCheckWebVersion;
        }
    }
}
