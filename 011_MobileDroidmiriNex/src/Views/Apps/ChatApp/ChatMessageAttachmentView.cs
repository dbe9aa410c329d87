/*
 * Compound view for one chat message attachment, registered under a Java name so layout XML can
 * reference it. It has one constructor for creating it in code and one for inflating it from XML.
 * It inflates its own layout and binds the attachment view model to the name and info labels, a
 * progress bar, an image preview, a status icon and a clickable icon container. Status values
 * become drawable ids through an inline switch.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Common.Domain.Chat.Attachments;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.ChatApp.Attachments;


namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{

    [Register("mirinex.ChatMessageAttachmentView")]
    public class ChatMessageAttachmentView : BindableConstraintView<ChatMessageAttachmentView, IChatMessageAttachmentViewModel>
    {
        public ChatMessageAttachmentView(Context context) : base(context, null)
        {
        }

        public ChatMessageAttachmentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.chat_message_attachment_view;

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<ChatMessageAttachmentView, IChatMessageAttachmentViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The name, info and progress value are bound OneTime, so later changes to them do not
            // reach the view. The progress bar is shown only while ProgressInPercent is non-null.
            bindingSet.BindText(AttachmentNameTextView, vm => vm.Name, BindingMode.OneTime)
                .BindText(AttachmentSizeTextView, vm => vm.Info, BindingMode.OneTime)
                .BindProperty(ProgressBar, v => v.Progress, vm => vm.ProgressInPercent, BindingMode.OneTime)
                .BindVisibility(ProgressBar, vm => vm.ProgressInPercent, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(ImagePreview, vm => vm.ImagePreviewViewModel.ImagePreview, NullToGoneNotNullToVisibleConverter.Instance)
                .BindImageFromByteArray(ImagePreview, vm => vm.ImagePreviewViewModel.ImagePreview)
                .BindDrawableId(AttachmentIcon, vm => vm.Status.Value, status =>
                {
                    // A null status gives 0, which is no drawable id. Working gives doc_download,
                    // Downloaded gives doc_open and Downloading gives doc_loading. NotAttached and
                    // any status not listed give doc_send. Because C# switch cases are chosen by
                    // value, the default branch sitting before other cases changes nothing.
                    switch (status)
                    {
                        case null:
                            return 0;
                        case AttachmentStatus.NotAttached:
                            return Resource.Drawable.doc_send;
                        default:
                            return Resource.Drawable.doc_send;
                        case AttachmentStatus.Working:
                            return Resource.Drawable.doc_download;
                        case AttachmentStatus.Downloaded:
                            return Resource.Drawable.doc_open;
                        case AttachmentStatus.Downloading:
                            return Resource.Drawable.doc_loading;
                    }
                })
                .BindClickAndEnability(IconContainer, vm => vm.AttachmentCommand);
        }

        /// <summary>
        /// These properties look up their view by id on every access, so the layout must contain
        /// each id.
        /// </summary>
        private TextView AttachmentNameTextView => FindViewById<TextView>(Resource.Id.attachment_name_text);
        private TextView AttachmentSizeTextView => FindViewById<TextView>(Resource.Id.attachment_size_text);
        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.progressBar);
        private ImageView AttachmentIcon => FindViewById<ImageView>(Resource.Id.attachmentIcon);
        private ImageView ImagePreview => FindViewById<ImageView>(Resource.Id.image_preview);
        private FrameLayout IconContainer => FindViewById<FrameLayout>(Resource.Id.iconContainer);
    }
}
