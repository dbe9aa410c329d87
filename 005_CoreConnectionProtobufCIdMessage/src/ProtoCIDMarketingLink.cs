/*
 * Describes one short link as a protobuf-net contract: its name, target, main domain, funnel and
 * ad source. The first seven fields are required and always written. IsDeactivated and ManagerId
 * are optional: they sit in nullable backing fields, are written only once assigned, and are
 * cleared by their Reset methods. Log reports every field, passing the set flag for the two
 * optional ones.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDMarketingLink : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "linkId")]
		public long LinkId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "linkName")]
		public string LinkName { get; set; }

		[ProtoMember(3, IsRequired = true, Name = "shortLink")]
		public string ShortLink { get; set; }

		[ProtoMember(4, IsRequired = true, Name = "destinationURL")]
		public string DestinationURL { get; set; }

		[ProtoMember(5, IsRequired = true, Name = "mainDomain")]
		public string MainDomain { get; set; }

		[ProtoMember(6, IsRequired = true, Name = "funnelId")]
		public long FunnelId { get; set; }

		[ProtoMember(7, IsRequired = true, Name = "adSource")]
		public string AdSource { get; set; }

		[ProtoMember(8, Name = "isDeactivated")]
		public bool IsDeactivated
		{
			// Unset reads as false, the same as an explicit false. Only
			// ShouldSerializeIsDeactivated shows the difference: false is written after
			// IsDeactivated = false, but not on a fresh instance.
			get => __pbn__IsDeactivated ?? default(bool);
			set => __pbn__IsDeactivated = value;
		}

		public bool ShouldSerializeIsDeactivated() => __pbn__IsDeactivated != null;

		public void ResetIsDeactivated() => __pbn__IsDeactivated = null;
		private bool? __pbn__IsDeactivated;

		[ProtoMember(9, Name = "managerId")]
		public long ManagerId
		{
			// Unset reads as 0. ResetManagerId restores the unset state after a value has been
			// assigned.
			get => __pbn__ManagerId ?? default(long);
			set => __pbn__ManagerId = value;
		}

		public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;

		public void ResetManagerId() => __pbn__ManagerId = null;
		private long? __pbn__ManagerId;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(LinkId, nameof(LinkId))
			.Property(LinkName, nameof(LinkName))
			.Property(DestinationURL, nameof(DestinationURL))
			.Property(MainDomain, nameof(MainDomain))
			.Property(FunnelId, nameof(FunnelId))
			.Property(AdSource, nameof(AdSource))
			.Property(ShortLink, nameof(ShortLink))
			.Property(ManagerId, ShouldSerializeManagerId(), nameof(ManagerId))
			.Property(IsDeactivated, ShouldSerializeIsDeactivated(), nameof(IsDeactivated));
	}
}
