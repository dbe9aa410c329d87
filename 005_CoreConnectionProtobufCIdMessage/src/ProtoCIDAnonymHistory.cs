/*
 * Holds one history entry for an anonymous id and a short link as a protobuf-net contract. All
 * five fields are required, so each is written on serialization even when it holds 0, null or a
 * default enum value. Fields read from the wire that the contract does not declare are kept in the
 * extension store, and Log hands every field to the builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDAnonymHistory : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "anonymId")]
		public long AnonymId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "shortLinkId")]
		public long ShortLinkId { get; set; }

		[ProtoMember(3, IsRequired = true, Name = "utcCreateTimestamp")]
		public long UtcCreateTimestamp { get; set; }

		[ProtoMember(4, IsRequired = true, Name = "channel")]
		public string Channel { get; set; }

		[ProtoMember(5, IsRequired = true, Name = "action")]
		public ProtoAnonymAction Action { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		/// <summary>
		/// The create time goes through TimestampProperty rather than Property, so the builder
		/// decides how that value is formatted.
		/// </summary>
		public void Log(IProtoLogBuilder builder) => builder
			.Property(Action, nameof(Action))
			.Property(AnonymId, nameof(AnonymId))
			.Property(Channel, nameof(Channel))
			.Property(ShortLinkId, nameof(ShortLinkId))
			.TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp));
	}
}
