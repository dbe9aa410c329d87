/*
 * Protobuf-net error response that carries a required ProtoResultCode in field 2 with its payload
 * type tag, and implements IProtoTraderAuthErrorResponse so callers can handle it through that
 * interface.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract()]
	public class ProtoTraderAuthTokenErrorRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoTraderAuthErrorResponse
	{
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_ERROR_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_ERROR_RES;
			set => __pbn__PayloadType = value;
		}

		/// <summary>
		/// IsRequired makes protobuf-net write the code even when it is the enum's zero value, so
		/// that value is sent explicitly.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"errorCode")]
		public ProtoResultCode ErrorCode { get; set; }

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// Only ErrorCode goes to the builder; PayloadType is not logged.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(ErrorCode, nameof(ErrorCode));
		}
		
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		private ProtoCSPayloadType? __pbn__PayloadType;
	}
}
