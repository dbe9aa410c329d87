/*
 * Pairs a link id with its click count as a protobuf-net contract. Both fields are required, so a
 * count of 0 is still written, and Log reports both to the builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDMarketingLinkStats : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "linkId")]
		public long LinkId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "clicksCount")]
		public int ClicksCount { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(LinkId, nameof(LinkId))
			.Property(ClicksCount, nameof(ClicksCount));
	}
}
