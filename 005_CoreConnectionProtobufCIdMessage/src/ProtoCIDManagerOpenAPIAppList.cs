/*
 * Defines the request/response pair that lists OpenAPI applications. The request carries nothing
 * but its payload type, so with PayloadType never assigned it serializes to an empty message. The
 * response holds repeated applications in field 2, in a list created at construction. Both report
 * their payload type numerically through IHasPayloadType, and only the response can log itself.
 */
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.CId.Messages
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerOpenAPIAppListReq : global::ProtoBuf.IExtensible, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Null keeps field 1 off the wire, while the getter still returns
		/// CID_MANAGER_OPENAPI_APP_LIST_REQ, so the type is known locally even when it is not sent.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_OPENAPI_APP_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_OPENAPI_APP_LIST_REQ;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerOpenAPIAppListRes : global::ProtoBuf.IExtensible, Common.IHasPayloadType, Common.ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The get-only list is built here so deserialization has an instance to append into. When
		/// no applications arrive, the list is empty rather than null.
		/// </summary>
		public ProtoCIDManagerOpenAPIAppListRes()
			=> Application = new List<ProtoCIDOpenAPIApp>();

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_OPENAPI_APP_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_OPENAPI_APP_LIST_RES;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"application")]
		public List<ProtoCIDOpenAPIApp> Application { get; }

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// Only the application list is logged. PayloadType is left out, as in every Log method in
		/// these messages.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
			=> protoLogger.ListProperty(Application, nameof(Application));
	}
}
