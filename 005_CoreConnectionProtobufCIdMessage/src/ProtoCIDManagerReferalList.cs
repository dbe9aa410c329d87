/*
 * Defines two request/response pairs for referrals: listing them and updating one. The list
 * request and the update response carry only their payload type. The list response returns
 * repeated referrals in field 2. The update request sends a required userId alongside an optional
 * traderId. Every class falls back to its own payload type for field 1 and exposes it as a uint
 * through IHasPayloadType. Only the list response and the update request implement
 * ILoggableProtoObject.
 */
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.CId.Messages
{
	/// <summary>
	/// Request with no body: with PayloadType unassigned nothing is written, yet a deserialized
	/// instance still reads CID_MANAGER_REFERRAL_LIST_REQ from the getter's fallback.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerReferralListReq : global::ProtoBuf.IExtensible, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_REFERRAL_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_REFERRAL_LIST_REQ;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerReferralListRes : global::ProtoBuf.IExtensible, Common.ILoggableProtoObject, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Referrals must be created here because the property has no setter. It stays non-null,
		/// and simply empty, when no referrals arrive.
		/// </summary>
		public ProtoCIDManagerReferralListRes()
			=> Referrals = new List<ProtoCIDManagerReferral>();

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_REFERRAL_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_REFERRAL_LIST_RES;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"referrals")]
		public List<ProtoCIDManagerReferral> Referrals { get; }

		/// <summary>
		/// Logs only the referral list with default options. The payload type is not included.
		/// </summary>
		public void Log(Common.IProtoLogBuilder builder)
			=> builder.ListProperty(Referrals, nameof(Referrals));

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Pairs a userId that is always written with a traderId that is written only once it has been
	/// assigned.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerUpdateReferralReq : global::ProtoBuf.IExtensible, Common.IHasPayloadType, Common.ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_REFERRAL_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_REFERRAL_REQ;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// The field is required and has no nullable backing field, so UserId = 0 is still encoded
		/// and there is no way to mark it absent.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"userId", IsRequired = true)]
		public long UserId { get; set; }

		/// <summary>
		/// Example: a request built with only UserId = 5 encodes field 2 alone. TraderId then reads
		/// 0 and ShouldSerializeTraderId is false. Setting TraderId = 0 makes it true, so field 3
		/// is written with 0. ResetTraderId undoes that.
		/// </summary>
		private long? __pbn__TraderId;
		[global::ProtoBuf.ProtoMemberAttribute(3, Name = @"traderId")]
		public long TraderId
		{
			get => __pbn__TraderId ?? default;
			set => __pbn__TraderId = value;
		}

		public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
		public void ResetTraderId() => __pbn__TraderId = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// UserId is logged without a presence flag since it always has a value. TraderId is logged
		/// with ShouldSerializeTraderId(), so the builder can treat an unset id differently from 0.
		/// </summary>
		public void Log(Common.IProtoLogBuilder protoLogger)
			=> protoLogger.Property(UserId, nameof(UserId))
						  .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
	}

	/// <summary>
	/// Acknowledgement that carries only its payload type. It defines no outcome field and has no
	/// Log method.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerUpdateReferralRes : global::ProtoBuf.IExtensible, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_REFERRAL_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_REFERRAL_RES;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;
	}
}
