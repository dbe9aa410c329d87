/*
 * Carries a user id and an unread message count, plus an optional last-message timestamp, as a
 * protobuf-net contract, and writes all three to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDMessagesInfo : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"unreadMessagesCount")]
        public long UnreadMessagesCount { get; set; }

        /// <summary>
        /// Null until set; reads 0 while unset, and ShouldSerializeLastMessageTimestamp decides
        /// both whether tag 3 is written and whether Log marks it present.
        /// </summary>
        private long? _lastMessageTimestamp;
        [ProtoMember(3, Name = @"lastMessageTimestamp")]
        public long LastMessageTimestamp
        {
            get => _lastMessageTimestamp ?? default(long);
            set => _lastMessageTimestamp = value;
        }

        public bool ShouldSerializeLastMessageTimestamp() => _lastMessageTimestamp != null;

        public void ResetLastMessageTimestamp() => _lastMessageTimestamp = null;

        public void Log(IProtoLogBuilder builder)
        {
            // The timestamp goes through TimestampProperty with its presence flag. The two
            // required counters are logged without one.
            builder
                .TimestampProperty(LastMessageTimestamp, ShouldSerializeLastMessageTimestamp(), nameof(LastMessageTimestamp))
                .Property(UnreadMessagesCount, nameof(UnreadMessagesCount))
                .Property(UserId, nameof(UserId));
        }
    }
}
