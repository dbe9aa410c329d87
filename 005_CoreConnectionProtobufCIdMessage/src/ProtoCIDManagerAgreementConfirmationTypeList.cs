/*
 * Defines three protobuf-net message contracts for agreement confirmations: a response with no
 * body, a list request with no body, and a list response that carries repeated agreement types in
 * field 2. Each class keeps field 1 as a nullable payload type that reads back as the class's own
 * constant when unset. Each exposes that type as a uint through IHasPayloadType, so generic code
 * can route messages by number. Only the list response can log itself.
 */
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.CId.Messages
{
	/// <summary>
	/// Carries only the payload type. A fresh instance writes no field 1 because
	/// ShouldSerializePayloadType is false, yet it still reports CID_AGREEMENT_CONFIRMATION_RES
	/// through the getter.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDSetAgreementConfirmationRes : global::ProtoBuf.IExtensible, Common.IHasPayloadType
	{
		/// <summary>
		/// Holds unknown fields read during deserialization so they are written back out on
		/// reserialization. GetExtensionObject creates it lazily, and only when createIfMissing is
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Null means never set or reset. That lets the getter fall back to the constant while
		/// ShouldSerializePayloadType still reports absence.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_RES;
			set => __pbn__PayloadType = value;
		}

		/// <summary>
		/// protobuf-net calls this by naming convention. After new
		/// ProtoCIDSetAgreementConfirmationRes() it returns false and field 1 is skipped. After any
		/// assignment to PayloadType, even of the same constant, it returns true and field 1 is
		/// written.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Explicit implementation that converts the enum to its numeric value, so a caller holding
		/// only IHasPayloadType gets a uint without knowing this class.
		/// </summary>
		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Same shape as the response above but with its own fallback constant. It has no Log method,
	/// so it is not an ILoggableProtoObject.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDAgreementConfirmationListReq : global::ProtoBuf.IExtensible, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_LIST_REQ;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDAgreementConfirmationListRes : global::ProtoBuf.IExtensible, Common.IHasPayloadType, Common.ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The list is created here because the property has no setter. protobuf-net appends
		/// decoded repeated items into this instance, so an absent field 2 leaves it empty rather
		/// than null.
		/// </summary>
		public ProtoCIDAgreementConfirmationListRes()
			=> AgreementType = new List<ProtoCIDAgreementType>();

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_LIST_RES;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Repeated field 2. Elements are encoded in list order, and duplicates are kept.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"agreementType")]
		public List<ProtoCIDAgreementType> AgreementType { get; }

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// Unlike the other list logs in these messages, this one passes
		/// ListPropertyOptions.LogItems. The effect of that option is decided by the
		/// IProtoLogBuilder implementation.
		/// </summary>
		public void Log(Common.IProtoLogBuilder protoLogger)
			=> protoLogger.ListProperty(AgreementType, nameof(AgreementType), Common.ListPropertyOptions.LogItems);
	}
}
