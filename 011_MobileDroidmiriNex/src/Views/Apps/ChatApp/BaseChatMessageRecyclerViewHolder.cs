/*
 * Base view holder for chat message rows in a list, generic over a chat message view model. Its
 * bindings show the message text only when it is non-empty, print the creation timestamp, hand the
 * attachment view model to the attachment view and hide that view when there is none. The text
 * also flows into MessageText, which writes it to the view and turns web addresses and long digit
 * runs into links. UpdatePreview sets the same text and visibilities straight from a view model,
 * without bindings. Subclasses supply the three concrete views.
 */
using System.Linq.Expressions;
using Android.Text.Util;
using Android.Views;
using AndroidX.Core.Text.Util;
using Core.Binding;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Android.Widget;
using Java.Util.Regex;


namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public abstract class BaseChatMessageRecyclerViewHolder<T> : BaseRecyclerViewHolder<T>, IViewHolderWithPreview
        where T : IChatMessageViewModel
    {

        /// <summary>
        /// Matches runs of 5 to 15 digits between word boundaries. For example, "call 0123456"
        /// links "0123456", while "1234" is too short to match.
        /// </summary>
        private const string PhoneRegex = @"\b[0-9]{5,15}\b";
        /// <summary>
        /// This prefix goes in front of each matched number, so "0123456" gets the link target
        /// "tel:0123456".
        /// </summary>
        private const string PhoneScheme = "tel:";

        protected abstract TextView MessageDateTextView { get; }

        protected abstract ChatMessageAttachmentView AttachmentView { get; }

        protected abstract TextView MessageTextView { get; }

        protected BaseChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        [UsedImplicitly]
        public string MessageText
        {
            get
            {
                return MessageTextView.Text ?? string.Empty;
            }
            set
            {
                // The text must be assigned first, because both AddLinks calls scan whatever text
                // is already in the view.
                MessageTextView.Text = value;

                var pattern = Pattern.Compile(PhoneRegex);

                LinkifyCompat.AddLinks(MessageTextView, MatchOptions.All);
                LinkifyCompat.AddLinks(MessageTextView, pattern, PhoneScheme);
            }
        }

        public virtual void UpdatePreview(object viewModel)
        {
            // Any other view model is ignored, and the views keep their current state.
            if (!(viewModel is IChatMessageViewModel typedViewModel))
            {
                return;
            }

            // Null text is shown as empty and the text view is hidden. The attachment view is
            // hidden whenever there is no attachment view model.
            MessageText = typedViewModel.Message.Text ?? string.Empty;
            MessageTextView.Visibility = typedViewModel.Message.Text.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
            AttachmentView.Visibility = typedViewModel.AttachmentViewModel == null ? ViewStates.Gone : ViewStates.Visible;
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindVisibility(MessageTextView, vm => vm.Message.Text, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .BindOneWay(MessageDateTextView, (v, value) => v.Text = "{0:dd/MM/yyyy HH:mm:ss}".Format(value), vm => vm.CreateTimestamp)
                .BindDataContext(AttachmentView, vm => vm.AttachmentViewModel)
                .BindVisibility(AttachmentView, vm => vm.AttachmentViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindProperty(this, v => v.MessageText, vm => vm.Message.Text);
        }
    }
}
