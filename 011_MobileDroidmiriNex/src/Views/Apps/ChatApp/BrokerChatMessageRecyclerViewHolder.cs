/*
 * Shows a broker-written chat message in one recycler list row. The base holder binds the message
 * text, date and attachment through the three overridden view lookups, and this class adds the
 * broker's name. LiveChatMessageTemplateSelector creates this holder for rows of the broker view
 * type.
 */
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

public class BrokerChatMessageRecyclerViewHolder :
    BaseChatMessageRecyclerViewHolder<IBrokerChatMessageViewModel>
{
    public BrokerChatMessageRecyclerViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }
    
    protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerChatMessageViewModel>,
        IBrokerChatMessageViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);
        // The base call sets up the shared message bindings, and the broker name binding is then
        // added to the same binding set.
        bindingSet.BindText(BrokerNameTextView,vm => vm.BrokerName);
    }

    public override void UpdatePreview(object viewModel)
    {
        base.UpdatePreview(viewModel);
        // For any other view model type, the base update still runs but the broker name is left as
        // it was.
        if(viewModel is not IBrokerChatMessageViewModel vm) return;
        BrokerNameTextView.Text = vm.BrokerName;
    }

    protected override TextView MessageTextView => FindViewById<TextView>(Resource.Id.message_text_view);
    protected override TextView MessageDateTextView => FindViewById<TextView>(Resource.Id.message_date_text_view);
    protected override ChatMessageAttachmentView AttachmentView => FindViewById<ChatMessageAttachmentView>(Resource.Id.chat_message_attachment_view);
    private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.broker_name_text_view);
}
