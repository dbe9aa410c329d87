/*
 * The trader counterpart of BrokerChatMessageView. It inflates the trader message layout into
 * itself and repaints the container's bubble on every layout change. It passes the Trader sender,
 * so the tail is mirrored to the top-right.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

[Register("ctrader.TraderChatMessageView")]
public class TraderChatMessageView: ConstraintLayout
{
	/// <summary>
	/// This JNI wrapping constructor skips CommonInit, so it inflates no layout and attaches no
	/// handler.
	/// </summary>
	protected TraderChatMessageView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	public TraderChatMessageView(Context context) : base(context)
	{
		CommonInit(context);
	}

	public TraderChatMessageView(Context context, IAttributeSet attrs) : base(context, attrs)
	{
		CommonInit(context);
	}

	public TraderChatMessageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
	{
		CommonInit(context);
	}
	private View MessageContainer => FindViewById<View>(Resource.Id.messageContainer);

	private void CommonInit(Context context)
	{
		LayoutInflater
			.From(context)?
			.Inflate(Resource.Layout.TraderChatMessageView, this, true);

		// The container lookup depends on the inflate above having run, and the handler then fires
		// on each layout pass.
		MessageContainer.LayoutChange += OnMessageContainerLayoutChange;
	}

	private void OnMessageContainerLayoutChange(object? sender, LayoutChangeEventArgs e)
	{
		// The Trader sender makes ChatMessageBackgroundCreator mirror the bubble path
		// horizontally.
		MessageContainer.Background = ChatMessageBackgroundCreator.
			CreateContainerBackground(MessageContainer, Common.Domain.Chat.ChatMessageSender.Trader);
	}
}
