/*
 * Shows the trader's own chat message in one recycler list row. The base holder binds the text,
 * date and attachment through the overridden lookups, and this class only sets the author label to
 * the localized "You" string.
 */
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

public class TraderChatMessageRecyclerViewHolder : BaseChatMessageRecyclerViewHolder<ITraderChatMessageViewModel>
{
	public TraderChatMessageRecyclerViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
	{
	}

	protected override void Localize(Android.Views.View view)
	{
		base.Localize(view);
		// The label is looked up on the view passed to Localize. If the layout has no
		// my_message_text_view, the assignment hits null.
		view.FindViewById<TextView>(Resource.Id.my_message_text_view).Text = MobileStrings.You;
	}
	protected override TextView MessageDateTextView => FindViewById<TextView>(Resource.Id.message_date_text_view);
	protected override ChatMessageAttachmentView AttachmentView => FindViewById<ChatMessageAttachmentView>(Resource.Id.chat_message_attachment_view);
	protected override TextView MessageTextView => FindViewById<TextView>(Resource.Id.message_text_view);
}
