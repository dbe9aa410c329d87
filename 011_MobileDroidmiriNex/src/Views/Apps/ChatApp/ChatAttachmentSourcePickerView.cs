/*
 * Bottom sheet dialog that lets the user choose where an attachment comes from: a camera photo, a
 * gallery image or a file. Each option's container row has its click and enabled state bound to
 * the matching view model command. Touching outside the sheet raises TouchedOutside, which is
 * bound by name to TouchedOutsideCommand. Localize fills the three labels from localized strings,
 * and every view is looked up by resource id each time it is used.
 */
using System;
using Android.Views;
using Android.Widget;

using Core.Framework.Extension.Extensions;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;

using static Mobile.LocalizedStrings.MobileStrings;
using AndroidX.ConstraintLayout.Widget;



namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class ChatAttachmentSourcePickerView : BaseBottomSheetDialogFragment<IDroidChatAttachmentSourcePickerViewModel>
    {
        protected override bool IsTouchOutsideCancelable => true;

        protected override int LayoutId => Resource.Layout.view_chat_attachment_source_picker;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseBottomSheetDialogFragment<IDroidChatAttachmentSourcePickerViewModel>, IDroidChatAttachmentSourcePickerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindClickAndEnability(AddPhotoContainer, vm => vm.TakePhotoCommand);
            bindingSet.BindClickAndEnability(AddImageContainer, vm => vm.PickImageCommand);
            bindingSet.BindClickAndEnability(AddFileContainer, vm => vm.PickFileCommand);

            // The target is the event's name, so renaming TouchedOutside also changes what this
            // binding attaches to. Raising the event runs TouchedOutsideCommand.
            bindingSet.Bind(this).For(nameof(TouchedOutside)).To(vm => vm.TouchedOutsideCommand);
        }

        public event EventHandler TouchedOutside;

        protected override void OnTouchOutsideClick()
        {
            base.OnTouchOutsideClick();
            // The event is raised after the base handling has finished.
            TouchedOutside.Raise();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            AddPhotoTextView.Text = AddPhotoCamera;
            AddImageTextView.Text = AddImageGallery;
            AddFileTextView.Text = AttachFile;

        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access and keeps no cached result.
        /// The ids must exist in the inflated layout.
        /// </summary>
        private TextView AddPhotoTextView => FindViewById<TextView>(Resource.Id.add_photo_text);
        private TextView AddImageTextView => FindViewById<TextView>(Resource.Id.add_image_text);
        private TextView AddFileTextView => FindViewById<TextView>(Resource.Id.attach_file_text);
        private ConstraintLayout AddPhotoContainer => FindViewById<ConstraintLayout>(Resource.Id.add_photo_container);
        private ConstraintLayout AddImageContainer => FindViewById<ConstraintLayout>(Resource.Id.add_image_container);
        private ConstraintLayout AddFileContainer => FindViewById<ConstraintLayout>(Resource.Id.add_file_container);

    }
}
