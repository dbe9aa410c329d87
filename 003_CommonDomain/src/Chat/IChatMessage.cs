/*
 * One chat message with id, text, sender, UTC creation time and attachment.
 */
using System;
using Common.Domain.Instrumentation;

namespace Common.Domain.Chat
{
    public interface IChatMessage : IDomainObjectWithId
    {
        string Text { get; }
        ChatMessageSender Sender { get; }
        DateTime UtcCreateTimestamp { get; }
        IChatMessageAttachment Attachment { get; }
    }
}
