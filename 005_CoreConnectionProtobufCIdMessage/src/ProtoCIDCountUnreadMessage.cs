/*
 * Pairs a user id with an unread message count as a protobuf-net contract. Both fields are
 * required, so both are written even when zero, and Log reports them to the builder in field
 * order.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDCountUnreadMessage : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "userId")]
		public long UserId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "unreadMessagesCount")]
		public long UnreadMessagesCount { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(UserId, nameof(UserId))
			.Property(UnreadMessagesCount, nameof(UnreadMessagesCount));
	}
}
