/*
 * Persisted snapshot of chat attachments as a string-to-string dictionary, plus the mapper
 * configuration that reads and writes it under the key "Attachments". The dictionary starts empty,
 * so a new memento never holds a null map.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Chat.Attachments
{
    public class ChatAttachmentsMemento : IRootMemento
    {
        public Dictionary<string, string> Attachments { get; set; } = new Dictionary<string, string>();
    }

    public class ChatAttachmentsMementoMap : ClassMap<ChatAttachmentsMemento>
    {
        public ChatAttachmentsMementoMap()
        {
            Map(
                "Attachments",
                m => m.Attachments,
                (m, value) => { m.Attachments = value; }
            );
        }
    }
}
