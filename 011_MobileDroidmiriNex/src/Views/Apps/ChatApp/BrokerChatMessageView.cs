/*
 * A ConstraintLayout that inflates the broker message layout into itself. Each time its message
 * container is laid out, it repaints that container with a speech-bubble background sized to the
 * container's current width and height.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

[Register("ctrader.BrokerChatMessageView")]
public class BrokerChatMessageView: ConstraintLayout
{
    /// <summary>
    /// This JNI wrapping constructor does not call CommonInit, so it inflates no layout and
    /// attaches no layout-change handler.
    /// </summary>
    protected BrokerChatMessageView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public BrokerChatMessageView(Context context) : base(context)
    {
        CommonInit(context);
    }

    public BrokerChatMessageView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        CommonInit(context);
    }

    public BrokerChatMessageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
        CommonInit(context);
    }
    
    private View MessageContainer => FindViewById<View>(Resource.Id.messageContainer);

    private void CommonInit(Context context)
    {
        LayoutInflater
            .From(context)?
            .Inflate(Resource.Layout.BrokerChatMessageView, this, true);

        // The messageContainer lookup only succeeds after the inflate above has attached the
        // layout to this view. The handler runs again on every layout pass.
        MessageContainer.LayoutChange += OnMessageContainerLayoutChange;
    }

    private void OnMessageContainerLayoutChange(object? sender, LayoutChangeEventArgs e)
    {
	    // The broker sender leaves the path unmirrored, so the bubble's tail stays at the top-left
	    // corner.
	    MessageContainer.Background = ChatMessageBackgroundCreator.
		    CreateContainerBackground(MessageContainer, Common.Domain.Chat.ChatMessageSender.Broker);
    }
}
