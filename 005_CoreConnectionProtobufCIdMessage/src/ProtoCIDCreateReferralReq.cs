/*
 * Requests creation of a referral for a trader, identified by trader id, plant id and environment
 * name, all of them required fields. An optional timestamp field is marked Obsolete. It uses a
 * nullable backing value, so it is serialized only when assigned and reads as zero otherwise. Log
 * records the three identifying fields but not the timestamp.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCIDCreateReferralReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CREATE_REFERRAL_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CREATE_REFERRAL_REQ;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		[global::ProtoBuf.ProtoMember(2, Name = @"traderId", IsRequired = true)]
		public long TraderId { get; set; }

		[global::ProtoBuf.ProtoMember(3, Name = @"plantId", IsRequired = true)]
		public string PlantId { get; set; }

		[global::ProtoBuf.ProtoMember(4, Name = @"ibEnvironmentName", IsRequired = true)]
		public string IbEnvironmentName { get; set; }

		[global::ProtoBuf.ProtoMember(5, Name = @"utcReferralTimestamp", IsRequired = false)]
		[Obsolete]
		public long UtcReferralTimestamp
		{
			get
			{
				// An unset value reads as 0; check ShouldSerializeUtcReferralTimestamp to tell a
				// missing value from an explicit zero.
				return __pbn__UtcReferralTimestamp ?? default;
			}
			set
			{
				__pbn__UtcReferralTimestamp = value;
			}
		}

		public bool ShouldSerializeUtcReferralTimestamp() => __pbn__UtcReferralTimestamp != null;

		public void ResetUtcReferralTimestamp() => __pbn__UtcReferralTimestamp = null;

		private long? __pbn__UtcReferralTimestamp;

		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(IbEnvironmentName, "HardCodedIbEnvironmentName")
				.Property(PlantId, nameof(PlantId))
				.Property(TraderId, nameof(TraderId));
		}
	}
}
