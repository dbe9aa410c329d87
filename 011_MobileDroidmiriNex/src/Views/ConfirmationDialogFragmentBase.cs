/*
 * Shared confirmation dialog that binds title, content, button texts, button visibility and the
 * submit and cancel commands onto the dialog_confirmation layout. Content goes through a view
 * property, so each new text is linkified for e-mail addresses and web URLs and given a link
 * movement method that makes the links tappable. The title view is hidden when the title is null
 * or empty.
 */
using System.Linq.Expressions;
using Android.Text.Method;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using Core.Binding;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.Base;
using Object=Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class ConfirmationDialogFragmentBase<T> : BaseDialogFragment<T>
        where T : class, IConfirmationDialogFragmentViewModelBase
    {
        /// <summary>
        /// The flags are combined once into an int and cast back to MatchOptions where Linkify is
        /// called.
        /// </summary>
        private const int MatchOptionsEmailAddressesAndWebUrls = (int)(MatchOptions.EmailAddresses | MatchOptions.WebUrls);

        protected override int LayoutId => Resource.Layout.dialog_confirmation;

        [UsedImplicitly]
        public string Content
        {
            get => ContentTextView?.Text;
            set
            {
                // If the content view is not found, the value is dropped.
                if (ContentTextView == null)
                    return;

                ContentTextView.Text = value;
                // Linkify scans the text already set, so it must follow the Text assignment. The
                // movement method is what lets the added links react to taps.
                Linkify.AddLinks(ContentTextView, (MatchOptions)MatchOptionsEmailAddressesAndWebUrls);
                ContentTextView.MovementMethod = new ConfirmationDialogFragmentLinkMovementMethod();
            }
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.content);
        private Button OkButton => FindViewById<Button>(Resource.Id.ok_button);
        private Button CancelButton => FindViewById<Button>(Resource.Id.cancel_button);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseDialogFragment<T>, T> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            // Bound to this fragment's Content property instead of the text view, so the setter's
            // linkify step runs on each update.
            bindingSet.BindProperty(this, v => v.Content, vm => vm.Content);

            bindingSet.BindText(OkButton, vm => vm.OkButtonText);
            bindingSet.BindText(CancelButton, vm => vm.CancelButtonText);

            // Gone for a null or empty title, visible otherwise.
            bindingSet.BindProperty(TitleTextView,
                v => v.Visibility,
                vm => vm.Title,
                NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);

            bindingSet.BindVisibility(OkButton, vm => vm.IsOkButtonVisible);
            bindingSet.BindVisibility(CancelButton, vm => vm.IsCancelButtonVisible);

            bindingSet.BindClickAndEnability(OkButton, vm => vm.SubmitCommand);
            bindingSet.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);
        }
    }
}
