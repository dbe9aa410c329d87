/*
 * Defines a request message with no data of its own; its payload type is exposed to code that
 * reads messages through IHasPayloadType.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCHGetSessionIdReq : global::ProtoBuf.IExtensible, IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		/// <summary>
		/// Null means field 1 was never set, so the getter reports this request's own type and
		/// protobuf-net leaves the field off the wire.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_SESSION_ID_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_SESSION_ID_REQ;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// The cast is checked, so a negative enum value throws OverflowException instead of
		/// wrapping.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
