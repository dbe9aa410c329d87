/*
 * Wraps a chat message for the view. Create picks the broker or the trader subclass by the
 * message's sender, so the view can choose a template by interface; broker rows also carry the
 * broker's name. An attachment view model is made through the given factory only when the message
 * has an attachment. The time is shown in local time, converted from the message's UTC time on
 * each read.
 */
using System;
using Common.Domain.Chat;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.ViewModels.Apps.ChatApp
{
    /// <summary>A message of the chat with the broker.</summary>
    public interface IChatMessageViewModel
    {
        IChatMessage Message { get; }

        DateTime CreateTimestamp { get; }

        IChatMessageAttachmentViewModel AttachmentViewModel { get; }
    }

    /// <summary>A message the broker sent.</summary>
    public interface IBrokerChatMessageViewModel : IChatMessageViewModel
    {
        string BrokerName { get; }
    }

    /// <summary>A message the trader sent.</summary>
    public interface ITraderChatMessageViewModel : IChatMessageViewModel
    {
    }

    public class ChatMessageViewModel : IChatMessageViewModel
    {
        public ChatMessageViewModel(IChatMessage message, Func<IChatMessageAttachment, IChatMessageAttachmentViewModel> attachmentViewModelFactory)
        {
            Message = message;
            // The factory is not called for a message without an attachment, and
            // AttachmentViewModel stays null.
            AttachmentViewModel = message.Attachment == null ? null : attachmentViewModelFactory(message.Attachment);
        }

        public IChatMessage Message { get; }

        /// <summary>The message's time in the phone's time zone.</summary>
        public DateTime CreateTimestamp => Message.UtcCreateTimestamp.ToLocalTime();

        public IChatMessageAttachmentViewModel AttachmentViewModel { get; }

        public static IChatMessageViewModel Create(IChatMessage message, string brokerName, Func<IChatMessageAttachment, IChatMessageAttachmentViewModel> attachmentViewModelFactory)
            => message.Sender == ChatMessageSender.Broker
                ? new BrokerChatMessageViewModel(message, brokerName, attachmentViewModelFactory)
                : new TraderChatMessageViewModel(message, attachmentViewModelFactory);
    }

    public sealed class BrokerChatMessageViewModel : ChatMessageViewModel, IBrokerChatMessageViewModel
    {
        public BrokerChatMessageViewModel(IChatMessage message, string brokerName, Func<IChatMessageAttachment, IChatMessageAttachmentViewModel> attachmentViewModelFactory)
            : base(message, attachmentViewModelFactory)
        {
            BrokerName = brokerName;
        }

        public string BrokerName { get; }
    }

    public sealed class TraderChatMessageViewModel : ChatMessageViewModel, ITraderChatMessageViewModel
    {
        public TraderChatMessageViewModel(IChatMessage message, Func<IChatMessageAttachment, IChatMessageAttachmentViewModel> attachmentViewModelFactory)
            : base(message, attachmentViewModelFactory)
        {
        }
    }
}
