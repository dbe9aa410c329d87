/*
 * Full-screen fragment that shows a share link with copy and share buttons and an optional terms
 * link. The link text and both buttons come from the view model's Link and its commands. The terms
 * label is hidden while TermsHyperlinkViewModel is null; otherwise it shows that model's title and
 * runs its command when clicked. Captions come from localized strings.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PartnerProgram.SimpleShare;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare
{
	public sealed class SimpleShareView : BaseFullScreenFragment<ISimpleShareViewModel>
    {
        protected override int LayoutId => 2131427850;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISimpleShareViewModel>, ISimpleShareViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // BindClickAndEnability ties each button's click to the command and its enabled state
            // to the command's state. The visibility binding hides the terms label while there is
            // no hyperlink model; its command and title bindings read through that same property.
            bindingSet.BindText(LinkTextInput, vm => vm.Link)
                .BindClickAndEnability(CopyButton, vm => vm.CopyCommand)
                .BindClickAndEnability(ShareButton, vm => vm.ShareCommand)
                .BindVisibility(
                    TermsLabel,
                    vm => vm.TermsHyperlinkViewModel,
                    Converters.NullToGoneNotNullToVisibleConverter.Instance)
                .BindClickAndEnability(TermsLabel, vm => vm.TermsHyperlinkViewModel.Command)
                .BindText(TermsLabel, vm => vm.TermsHyperlinkViewModel.Title);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The link label and button captions are fixed text, so they are reset here on each
            // culture change.
            CopyButton.Text = LocalizedStrings.MobileStrings.Copy;
            ShareButton.Text = LocalizedStrings.MobileStrings.Share;
            LinkLabel.Text = LocalizedStrings.MobileStrings.ShareLinkTomiriNexAppWithYourFriends;
        }

        /// <summary>
        /// Each property looks its view up again on every access, so it works only after the layout
        /// is inflated.
        /// </summary>
        private AppCompatEditText LinkTextInput => FindViewById<AppCompatEditText>(2131233462);

        private MaterialButton CopyButton => FindViewById<MaterialButton>(2131233461);

        private MaterialButton ShareButton => FindViewById<MaterialButton>(2131233464);

        private TextView LinkLabel => FindViewById<TextView>(2131233463);

        private TextView TermsLabel => FindViewById<TextView>(2131233465);
    }
}
