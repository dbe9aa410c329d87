/*
 * Immutable chat message and attachment records, with every value fixed by the constructor. A
 * message has an id, text, sender and UTC creation time, plus an optional attachment that is null
 * for plain text. The NotNull and CanBeNull marks are annotations for analysis tools only; the
 * constructor does not check its arguments. An attachment holds an id, a name and a size.
 */
using Common.Domain.Instrumentation;
using JetBrains.Annotations;
using System;

namespace Common.Domain.Chat
{
    public class ChatMessage : IChatMessage
    {
        public ChatMessage(long id,
            [NotNull] string text, [CanBeNull]IChatMessageAttachment attachment,
            DateTime utcCreateTimestamp, [NotNull]ChatMessageSender sender)
        {
            Id = id;
            Text = text;
            UtcCreateTimestamp = utcCreateTimestamp;
            Sender = sender;
            Attachment = attachment;
        }

        public long Id { get; }
        
        [NotNull]
        public string Text { get; }
        
        [NotNull]
        public ChatMessageSender Sender { get; }
        
        public DateTime UtcCreateTimestamp { get; }
        
        [CanBeNull]
        public IChatMessageAttachment Attachment { get; }
    }

    public class ChatMessageAttachment : IChatMessageAttachment
    {
        public ChatMessageAttachment(long id, string name, long size)
        {
            Id = id;
            Name = name;
            Size = size;
        }

        public long Id { get; }
        public string Name { get; }
        public long Size { get; }
    }
}
