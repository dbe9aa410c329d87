/*
 * Used by ChatAppView's message list to map each chat message view model to a row view type, then
 * map that type to its layout and view-holder factory. All three methods work off the same two
 * constants. Any other view model, or any other type number, throws ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

public class LiveChatMessageTemplateSelector : IExtendedTemplateSelector
{
    public const int BrokerMessageViewType = 1;
    public const int TraderMessageViewType = 2;

    public int GetItemViewType(object viewModel)
    {
        // The cases are checked in order, so an object implementing both interfaces is treated as
        // a broker message.
        switch (viewModel)
        {
            case IBrokerChatMessageViewModel:
                return BrokerMessageViewType;
            case ITraderChatMessageViewModel:
                return TraderMessageViewType;
            default:
                // Null input also lands here, and the text reports "null" in place of a type name.
                throw new ArgumentOutOfRangeException("Unknown view model type: " + (viewModel?.GetType().FullName ?? "null"));
        }
    }

    public int GetItemLayoutId(int fromViewType) => fromViewType switch
    {
        BrokerMessageViewType => Resource.Layout.BrokerChatMessageView,
        TraderMessageViewType => Resource.Layout.TraderChatMessageView,
        _ => throw new ArgumentOutOfRangeException($"Unknown view type: {fromViewType}.")
    };

    /// <summary>
    /// Each returned factory builds a new holder on every call, using the item view and binding
    /// context supplied by the adapter.
    /// </summary>
    public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType) =>
        viewType switch
        {
            BrokerMessageViewType => (itemView, context) => new BrokerChatMessageRecyclerViewHolder(itemView, context),
            TraderMessageViewType => (itemView, context) => new TraderChatMessageRecyclerViewHolder(itemView, context),
            _ => throw new ArgumentOutOfRangeException($"Unknown view type: {viewType}.")
        };
}
